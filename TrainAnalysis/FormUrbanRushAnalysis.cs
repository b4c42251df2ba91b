/*
 * Shows a dialog where the user picks a main station and a morning and an evening time window,
 * then runs a rush-hour analysis and shows the result in a modal form. The constructor that takes
 * the diagram interfaces is the one Load and Analyze rely on, since Load reads station names
 * through dgInfoIntfc. On Load the captions are localized and the station list is filled. On
 * Analyze the four hour/minute spinner pairs become times on a fixed date, and btotal chooses
 * between the shared TotalAnalysis and a new UrbanRushAnalysis.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MultiLanguage;
using DiagramInfo;
using TempDiagramInfo;
using FunctionLib;
using System.Globalization;

namespace TrainAnalysis
{
	public partial class FormUrbanRushAnalysis : Form
	{
		private DiagramInfoInterface dgInfoIntfc = null;
		private TempDiagramInfoInterface tempDgInfoIntfc = null;

		/// <summary>
		/// Chooses what Analyze runs: true uses the shared TotalAnalysis, false builds an
		/// UrbanRushAnalysis.
		/// </summary>
		private bool btotal = false;
		/// <summary>
		/// Created once in the constructor and reused on every Analyze click in combined mode.
		/// </summary>
		private TotalAnalysis totalanalysis = null;

		/// <summary>
		/// Captured at construction and passed to every localized caption lookup.
		/// </summary>
		private CultureInfo m_Culture;

		//コンストラクタ
		public FormUrbanRushAnalysis()
		{
			InitializeComponent();
		}

		public FormUrbanRushAnalysis(DiagramInfoInterface dgInfoIntfc,
				TempDiagramInfoInterface tempDgInfoIntfc, ExternalFuncLib externalFuncLib, bool btotal)
		{
			InitializeComponent();

			this.dgInfoIntfc = dgInfoIntfc;
			this.tempDgInfoIntfc = tempDgInfoIntfc;
			this.btotal = btotal;

			totalanalysis = new TotalAnalysis(dgInfoIntfc, tempDgInfoIntfc, externalFuncLib);
			m_Culture = CultureInfo.CurrentCulture;
		}

		private void InitializeMessageInCurrentLanguage()
		{
			MultiLanguageInterface m = new MultiLanguageInterface();

			string dialogTitle =
				m.Get_UrbanRushAnalysisDialogTitle(m_Culture);
			string mainstationComboBox =
				m.Get_MainStationOnUrbanRushAnalysisDialog(m_Culture);
			string urbanRushTimeBelt =
				m.Get_RushHourOnUrbanRushAnalysisDialog(m_Culture);
			string morning =
				m.Get_Morning(m_Culture);
			string evening =
				m.Get_Evening(m_Culture);
			string hour =
				m.Get_HourOnTrainOperationDialog(m_Culture);
			string minute =
				m.Get_MinuteOnTrainOperationDialog(m_Culture);
			string analyze =
				m.Get_Analyze(m_Culture);
			string close =
				m.Get_Close(m_Culture);

			this.Text = dialogTitle;
			MainStationLabel.Text = mainstationComboBox;
			groupBox1.Text = urbanRushTimeBelt;
			MorningLabel.Text = morning + ":";
			EveningLabel.Text = evening + ":";
			MorningStartHourLabel.Text = hour;
			MorningEndHourLabel.Text = hour;
			EveningStartHourLabel.Text = hour;
			EveningEndHourLabel.Text = hour;
			MorningStartMinuteLabel.Text = minute;
			MorningEndMinuteLabel.Text = minute;
			EveningStartMinuteLabel.Text = minute;
			EveningEndMinuteLabel.Text = minute;
			AnalyzeButton.Text = analyze;
			CloseButton.Text = close;
		}

		private int GetTargetStationID()
		{
			// The combo box index is used as the station ID, so Items must stay in the order
			// GetAllStationNames returned them; the value is -1 when nothing is selected.
			return MainStationComboBox.SelectedIndex;
		}

		/// <summary>
		/// Only hour and minute vary; e.g. the morning start defaults of 7 and 30 give 7:30 on the
		/// fixed default date. The four branches cover every flag pair, so the -1 starting values
		/// are always replaced.
		/// </summary>
		private DateTime GetSpecifiedTime(bool bmorning, bool bstart)
		{
			int hour = -1;
			int min = -1;

			if (bmorning && bstart)
			{
				hour = (int)MorningStartHourNumericUpDown.Value;
				min = (int)MorningStartMinuteNumericUpDown.Value;
			}
			else if (bmorning && !bstart)
			{
				hour = (int)MorningEndHourNumericUpDown.Value; ;
				min = (int)MorningEndMinuteNumericUpDown.Value;
			}
			else if (!bmorning && bstart)
			{
				hour = (int)EveningStartHourNumericUpDown.Value;
				min = (int)EveningStartMinuteNumericUpDown.Value;
			}
			else if (!bmorning && !bstart)
			{
				hour = (int)EveningEndHourNumericUpDown.Value; ;
				min = (int)EveningEndMinuteNumericUpDown.Value;
			}

			return new DateTime(FixedValues.DEFAULT_YEAR, FixedValues.DEFAULT_MONTH, FixedValues.DEFAULT_DAY, hour, min, 0);
		}

		private void FormUrbanRushAnalysis_Load(object sender, EventArgs e)
		{
			InitializeMessageInCurrentLanguage();

			// データ更新
			List<string> list = dgInfoIntfc.GetAllStationNames();
			foreach (string a in list)
			{
				MainStationComboBox.Items.Add(a);
			}
			// An empty station list leaves the selection at -1.
			if (list.Count >= 1)
			{
				MainStationComboBox.SelectedIndex = 0;
			}
		}

		private void AnalyzeButton_Click(object sender, EventArgs e)
		{
			int stationId = GetTargetStationID();
			DateTime morningstart = GetSpecifiedTime(true, true);
			DateTime morningend = GetSpecifiedTime(true, false);
			DateTime eveningstart = GetSpecifiedTime(false, true);
			DateTime eveningend = GetSpecifiedTime(false, false);

			// The analysis and the result dialog run on the UI thread, so the wait cursor stays
			// until ShowDialog returns.
			Cursor.Current = Cursors.WaitCursor;

			if (btotal)
			{
				totalanalysis.StartAnalysis(true, stationId,
					morningstart, morningend, eveningstart, eveningend, null, null, null);

				FormTotalAnalysisResult form = new FormTotalAnalysisResult(totalanalysis, dgInfoIntfc);
				form.ShowDialog();
			}
			else
			{
				UrbanRushAnalysis analysis =
					new UrbanRushAnalysis(stationId, morningstart, morningend, eveningstart, eveningend, dgInfoIntfc, tempDgInfoIntfc);
				analysis.StartAnalysis();

				FormUrbanRushAnalysisResult form = new FormUrbanRushAnalysisResult(dgInfoIntfc, analysis);
				form.ShowDialog();
			}

			Cursor.Current = Cursors.Default;
		}
	}
}
