/*
 * Collects the parameters for a trip analysis (start and end station, an hour range, and whether
 * times count as departures or arrivals) and runs it on a TripAnalysis that the form builds from
 * the two diagram interfaces. Load localizes the texts and fills both station lists from the
 * diagram. The Analyse button reads the controls, runs the analysis on the UI thread, and then
 * either shows an error or opens the result dialog with that same TripAnalysis instance.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TrainAnalysis
{
    public partial class FormTripAnalysis : Form
    {
        private DiagramInfo.DiagramInfoInterface dgInfoIntfc;
        private TripAnalysis tripanalysis;

        System.Globalization.CultureInfo m_Culture;  // 現在選択されている言語

        /// <summary>
        /// Builds the controls only, leaving the interface, the analysis and the culture fields
        /// null.
        /// </summary>
        public FormTripAnalysis()
        {
            InitializeComponent();
        }

        //constructor with info from main
        public FormTripAnalysis(DiagramInfo.DiagramInfoInterface dgInfoIntfc, TempDiagramInfo.TempDiagramInfoInterface tempDgInfoIntfc)
        {
            InitializeComponent();

            this.dgInfoIntfc = dgInfoIntfc;
            // Created once per form, so every Analyse click reuses this object and the result
            // dialog reads whatever the latest run left in it.
            tripanalysis = new TripAnalysis(dgInfoIntfc, tempDgInfoIntfc);

            m_Culture = System.Globalization.CultureInfo.CurrentCulture;
        }

        private void InitializeMessageInCurrentLanguage()
        {
            MultiLanguage.MultiLanguageInterface multiLanguageIntf = new MultiLanguage.MultiLanguageInterface();

            string DialogTitleStr = multiLanguageIntf.Get_TripAnalysisDialogTitle(m_Culture);
            string SectionStr = multiLanguageIntf.Get_Section(m_Culture);
            string TimeStr = multiLanguageIntf.Get_TimeOnTripAnalysisDialog(m_Culture);
            string HourStr = multiLanguageIntf.Get_HourOnTrainOperationDialog(m_Culture);
            string TimeToBeUsedStr = multiLanguageIntf.Get_TimeToBeUsedOnTripAnalysisDialog(m_Culture);
            string AnalyzeStr = multiLanguageIntf.Get_Analyze(m_Culture);
            string CloseStr = multiLanguageIntf.Get_Close(m_Culture);

            this.Text = DialogTitleStr;
            SectionLabel.Text = SectionStr;
            TimeLabel.Text = TimeStr;
            StartHourLabel.Text = HourStr;
            EndHourLabel.Text = HourStr;
            TimeToBeUsedLabel.Text = TimeToBeUsedStr;
            AnalyseButton.Text = AnalyzeStr;
            CloseButton.Text = CloseStr;
        }

        /// <summary>
        /// Clears the designer's two items before adding the localized pair, keeping departure at
        /// index 0 and arrival at index 1, the order that AnalyseButton_Click tests against.
        /// </summary>
        private void InitializeTimeStandardComboBoxInCurrentLanguage()
        {
            MultiLanguage.MultiLanguageInterface multiLanguageIntf = new MultiLanguage.MultiLanguageInterface();

            string DepartureString = multiLanguageIntf.Get_DepartureOnTripAnalysisDialog(m_Culture);
            string ArrivalString = multiLanguageIntf.Get_ArrivalOnTripAnalysisDialog(m_Culture);


            this.TimeStandardComboBox.Items.Clear();
            this.TimeStandardComboBox.Items.Add(DepartureString);
            this.TimeStandardComboBox.Items.Add(ArrivalString);
        }

        private void FormTripAnalysis_Load(object sender, EventArgs e)
        {
            InitializeMessageInCurrentLanguage();
            InitializeTimeStandardComboBoxInCurrentLanguage();

            // get station information and make station list on comboBox
            List<string> StationNames = dgInfoIntfc.GetAllStationNames();
            // Both lists receive the same names in the same order.
            foreach (string name in StationNames)
            {
                StartStationComboBox.Items.Add(name);
                EndStationComboBox.Items.Add(name);
            }
            // Defaults the section to the first and last station; with no stations, neither list
            // has a selection.
            if (StationNames.Count > 0)
            {
                StartStationComboBox.SelectedIndex = 0;
                EndStationComboBox.SelectedIndex = EndStationComboBox.Items.Count - 1;
            }

            // Index 0 is the departure entry.
            TimeStandardComboBox.SelectedIndex = 0;
        }

        private void AnalyseButton_Click(object sender, EventArgs e)
        {
            MultiLanguage.MultiLanguageInterface multiLanguageIntf = new MultiLanguage.MultiLanguageInterface();
            string NoResultFoundStr = multiLanguageIntf.Get_NoResultFoundOnTripAnalysisDialog(m_Culture);
            string ErrorStr = multiLanguageIntf.Get_Error(m_Culture);
            string ImpossibleToAnalayze = multiLanguageIntf.Get_ImpossibleToAnalyzeForSelectedSectionOnTripAnalysisDialog(m_Culture);

            // get parameters
            string sStartStationName = StartStationComboBox.Text;
            string sEndStationName = EndStationComboBox.Text;
            // The designer limits the start hour to 0–23 and the end hour to 1–24, and minutes are
            // always passed as 0, so the range runs from whole hour to whole hour.
            int nStartHour = (int)StartHourNumericUpDown.Value;
            int nEndHour = (int)EndHourNumericUpDown.Value;

            // start analysis
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            // The first argument is true when the departure entry is chosen, and false for
            // arrival.
            bool bResult = tripanalysis.StartAnalysis(TimeStandardComboBox.SelectedIndex == 0, sStartStationName, sEndStationName
                , nStartHour, 0, nEndHour, 0);
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            // False means the selected section cannot be analysed; true with zero trips is
            // reported as a separate error, and no result window opens.
            if (bResult)
            {
                if (tripanalysis.GetTripCount() == 0)
                {
                    System.Windows.Forms.MessageBox.Show(
                    NoResultFoundStr,
                    ErrorStr,
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Error);

                    return;
                }

                // ShowDialog keeps this form blocked until the result window closes.
                FormTripAnalysisResult formResult = new FormTripAnalysisResult(dgInfoIntfc, tripanalysis);
                formResult.ShowDialog();
            }
            else
            {  
                System.Windows.Forms.MessageBox.Show(
                    ImpossibleToAnalayze,
                    ErrorStr,
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

    }
}
