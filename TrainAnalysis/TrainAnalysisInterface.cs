/*
 * Opens the train-analysis dialogs and forms from the commands in the wrong-way menu, using the
 * diagram, temporary-diagram and function-library interfaces passed to the constructor. Most
 * commands first show FormLineTypeSelection, stop if it is not closed with OK, and pass its
 * IsUrban choice on to the analysis or the form. Crossing and stop-time commands run the analysis
 * synchronously under a wait cursor before any result form is built. Special-train analysis runs
 * first and shows its form only when there is at least one result.
 */
using System.Collections.Generic;
using DiagramInfo;
using TempDiagramInfo;
using FunctionLib;
using System.Windows.Forms;
using MultiLanguage;

namespace TrainAnalysis
{
    public class TrainAnalysisInterface
    {
        private DiagramInfoInterface dgInfoIntfc;
        private TempDiagramInfoInterface tempDgInfoIntfc;
        private ExternalFuncLib externalFuncLib;

        /// <summary>
        /// Captured once in the constructor and used to fetch localized message strings; a later
        /// change of the thread culture does not reach it.
        /// </summary>
        System.Globalization.CultureInfo m_Culture;
        
        public TrainAnalysisInterface(DiagramInfoInterface dgInfoIntfc, TempDiagramInfoInterface tempDgInfoIntfc, ExternalFuncLib externalFuncLib) 
        {
            this.dgInfoIntfc = dgInfoIntfc;
            this.tempDgInfoIntfc = tempDgInfoIntfc;
            this.externalFuncLib = externalFuncLib;
            m_Culture = System.Globalization.CultureInfo.CurrentCulture;
        }

        /// <summary>
        /// Runs the full crossing analysis over all trains, then shows the results in a form that
        /// does not block the caller.
        /// </summary>
        public void OnTrainCrossingAnalysis() 
        {
            FormLineTypeSelection formLineTypeSelection = new FormLineTypeSelection();
            if (formLineTypeSelection.ShowDialog() == DialogResult.OK)
            {
                Cursor.Current = Cursors.WaitCursor;
                // A new TrainCrossingAnalysis is made on every call because its result lists only
                // grow, so results from earlier runs are never mixed in.
                TrainCrossingAnalysis tcAnalysis = new TrainCrossingAnalysis(dgInfoIntfc, tempDgInfoIntfc);
                // A null status output means the analysis writes no progress text.
                tcAnalysis.StartAnalysis(formLineTypeSelection.IsUrban, null);
                FormTrainCrossingAnalysis formTCAnalysis = new FormTrainCrossingAnalysis(dgInfoIntfc, tcAnalysis);
                // Show is non-modal, so the method returns while the form is still open; the
                // cursor is reset only after the form is shown.
                formTCAnalysis.Show();
                formTCAnalysis.Activate();
                Cursor.Current = Cursors.Default;
            }            
        }

        /// <summary>
        /// Checks only the given trains against each other, skipping the IsPossibleToCross filter
        /// used by the full analysis.
        /// </summary>
        public void OnTrainCrossingAnalysisForTwoTrains(List<TrainItem> selectedTrains) 
        {
            FormLineTypeSelection formLineTypeSelection = new FormLineTypeSelection();
            if (formLineTypeSelection.ShowDialog() == DialogResult.OK)
            {
                Cursor.Current = Cursors.WaitCursor;
                TrainCrossingAnalysis tcAnalysis = new TrainCrossingAnalysis(dgInfoIntfc, tempDgInfoIntfc);
                // With a null list or fewer than two trains this records nothing and returns
                // false; the return value is not checked, so the form still opens with empty
                // lists.
                tcAnalysis.StartAnalysisForSelectedTrains(formLineTypeSelection.IsUrban, selectedTrains);
                FormTrainCrossingAnalysis formTCAnalysis = new FormTrainCrossingAnalysis(dgInfoIntfc, tcAnalysis);
                formTCAnalysis.Show();
                Cursor.Current = Cursors.Default;
            }
        }

        public void OnCrowdedTimeAnalysis() 
        {
			FormLineTypeSelection formLineTypeSelection = new FormLineTypeSelection();
			if (formLineTypeSelection.ShowDialog() == DialogResult.OK)
			{
				// The final false argument is the only difference from OnTotalAnalysis, which
				// passes true to the same two forms.
				if (formLineTypeSelection.IsUrban)
				{
					FormUrbanRushAnalysis formUrbanRush = new FormUrbanRushAnalysis(dgInfoIntfc, tempDgInfoIntfc, externalFuncLib, false);
					formUrbanRush.ShowDialog();
				}
				else
				{
					FormRuralRushAnalysis formRuralRush = new FormRuralRushAnalysis(dgInfoIntfc, tempDgInfoIntfc, externalFuncLib, false);
					formRuralRush.ShowDialog();
				}
			}
        }

        public void OnSpecialTrainAnalysis()
        {
            // The messages are fetched before the analysis runs, so they are ready for the
            // no-result branch.
            MultiLanguageInterface mLI = new MultiLanguageInterface();
            string strNoSpecTrain = mLI.Get_NoSpecialTrainFound(m_Culture);
            string strError = mLI.Get_Error(m_Culture);

            SpecialTrainAnalysis sta = new SpecialTrainAnalysis(dgInfoIntfc, externalFuncLib);
            sta.StartAnalysis();
            // The form opens only when the analysis found at least one result; zero results give
            // an error box instead.
            if (sta.GetTotalResultCount() >= 1)
            {
                FormSpecialTrainAnalysis formspecanalysis = new FormSpecialTrainAnalysis(dgInfoIntfc, sta);
                formspecanalysis.ShowDialog();
            }
            else
            {
                MessageBox.Show(strNoSpecTrain, strError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public void OnTripAnalysis() 
        {
            FormTripAnalysis formanalysis = new FormTripAnalysis(dgInfoIntfc, tempDgInfoIntfc);
            formanalysis.ShowDialog();
        }

        public void OnTripChanceSpeedAnalysis() 
        {
            FormTripChanceSpeedAnalysis formanalysis = new FormTripChanceSpeedAnalysis(dgInfoIntfc, tempDgInfoIntfc);
            formanalysis.ShowDialog();
        }

        public void OnStopTimeAnalysis() 
        {
            FormLineTypeSelection formLineTypeSelection = new FormLineTypeSelection();
            if (formLineTypeSelection.ShowDialog() == DialogResult.OK)
            {
                Cursor.Current = Cursors.WaitCursor;
                StopTimeAnalysis sta = new StopTimeAnalysis(dgInfoIntfc, tempDgInfoIntfc);
                // The analysis runs over ATrnInfo whatever line type is chosen; IsUrban is passed
                // only to the result form.
                sta.StartAnalysis(dgInfoIntfc.ATrnInfo);
                // The cursor is reset before the result form opens, because ShowDialog blocks
                // until that form closes.
                Cursor.Current = Cursors.Default;
                FormStopTimeAnalysisResult resultform = new FormStopTimeAnalysisResult(sta, dgInfoIntfc, formLineTypeSelection.IsUrban);
                resultform.ShowDialog();
            }
        }

        public void OnTotalAnalysis() 
        {
			FormLineTypeSelection formLineTypeSelection = new FormLineTypeSelection();
			if (formLineTypeSelection.ShowDialog() == DialogResult.OK)
			{
                // The selection dialog is closed before the modal rush form opens; IsUrban is
                // still read from it afterwards.
                formLineTypeSelection.Close();
				if (formLineTypeSelection.IsUrban)
				{
					FormUrbanRushAnalysis formUrbanRush = new FormUrbanRushAnalysis(dgInfoIntfc, tempDgInfoIntfc, externalFuncLib, true);
					formUrbanRush.ShowDialog();
				}
				else
				{
					FormRuralRushAnalysis formRuralRush = new FormRuralRushAnalysis(dgInfoIntfc, tempDgInfoIntfc, externalFuncLib, true);
					formRuralRush.ShowDialog();
				}
			}
        }
    }
}
