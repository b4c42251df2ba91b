/*
 * For one chosen station, runs a trip analysis against every other station in the diagram and
 * lists trip-chance count and speeds per station in a grid. On load, labels, combo items and six
 * result columns come from the multi-language interface, and the station combo is filled from the
 * diagram. Pressing Analyse reads direction, hour range and target-time kind, then calls
 * StartAnalysis on the one shared TripAnalysis for each station pair and reads its getters right
 * after that call. Only pairs whose analysis succeeds with at least one trip get a row.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TrainAnalysis
{
    /// <summary>
    /// 乗車機会速度分析ダイアログ（FormTripAnalysisと同じ形）
    /// 指定した駅から各駅へ（または各駅から指定した駅へ）の乗車機会速度を一覧にする
    /// </summary>
    public class FormTripChanceSpeedAnalysis : Form
    {
        private DiagramInfo.DiagramInfoInterface dgInfoIntfc;
        private TripAnalysis tripanalysis;

        /// <summary>
        /// Captured once in the constructor; every text lookup in
        /// InitializeMessageInCurrentLanguage uses this culture.
        /// </summary>
        System.Globalization.CultureInfo m_Culture;  // 現在選択されている言語

        public FormTripChanceSpeedAnalysis(DiagramInfo.DiagramInfoInterface dgInfoIntfc, TempDiagramInfo.TempDiagramInfoInterface tempDgInfoIntfc)
        {
            InitializeComponent();

            this.dgInfoIntfc = dgInfoIntfc;
            // One instance is reused for every station pair in AnalyseButton_Click.
            tripanalysis = new TripAnalysis(dgInfoIntfc, tempDgInfoIntfc);

            m_Culture = System.Globalization.CultureInfo.CurrentCulture;
        }

        /// <summary>
        /// Called once from Load; it adds combo items and grid columns, so a second call would
        /// duplicate them.
        /// </summary>
        private void InitializeMessageInCurrentLanguage()
        {
            MultiLanguage.MultiLanguageInterface multiLanguageIntf = new MultiLanguage.MultiLanguageInterface();

            this.Text = multiLanguageIntf.Get_TripChanceSpeedAnalysisDialogTitle(m_Culture);
            StationSettingLabel.Text = multiLanguageIntf.Get_StationSettingOnTripChanceSpeedAnalysisDialog(m_Culture);
            TimeLabel.Text = multiLanguageIntf.Get_TimeOnTripAnalysisDialog(m_Culture);
            StartHourLabel.Text = multiLanguageIntf.Get_HourOnTrainOperationDialog(m_Culture);
            EndHourLabel.Text = multiLanguageIntf.Get_HourOnTrainOperationDialog(m_Culture);
            TargetTimeLabel.Text = multiLanguageIntf.Get_TargetTime(m_Culture);
            AnalyseButton.Text = multiLanguageIntf.Get_Analyze(m_Culture);
            CloseButton.Text = multiLanguageIntf.Get_Close(m_Culture);

            // Item order is meaningful: AnalyseButton_Click treats index 0 as "the chosen station
            // is the start".
            StationSettingComboBox.Items.Add(multiLanguageIntf.Get_FromStationOnTripChanceSpeedAnalysisDialog(m_Culture));
            StationSettingComboBox.Items.Add(multiLanguageIntf.Get_ToStationOnTripChanceSpeedAnalysisDialog(m_Culture));
            // Index 0 is passed to StartAnalysis as true.
            TargetTimeComboBox.Items.Add(multiLanguageIntf.Get_TargetDepartureTime(m_Culture));
            TargetTimeComboBox.Items.Add(multiLanguageIntf.Get_TargetArrivalTime(m_Culture));

            string strTripChanceSpeed = multiLanguageIntf.Get_TripChanceSpeed(m_Culture);
            // Column order must match the value order in the Rows.Add call in AnalyseButton_Click:
            // station, count, average, maximum, minimum, then the last speed.
            ResultGridView.Columns.Add("Station", multiLanguageIntf.Get_StationName(m_Culture));
            ResultGridView.Columns.Add("TripChanceCount", multiLanguageIntf.Get_TripChanceCount(m_Culture));
            ResultGridView.Columns.Add("Average", strTripChanceSpeed + "(" + multiLanguageIntf.Get_Average(m_Culture) + ")");
            ResultGridView.Columns.Add("Maximum", strTripChanceSpeed + "(" + multiLanguageIntf.Get_Maximum(m_Culture) + ")");
            ResultGridView.Columns.Add("Minimum", strTripChanceSpeed + "(" + multiLanguageIntf.Get_Minimum(m_Culture) + ")");
            ResultGridView.Columns.Add("SmoothedSpeed", multiLanguageIntf.Get_SmoothedSpeed(m_Culture));
        }

        private void FormTripChanceSpeedAnalysis_Load(object sender, EventArgs e)
        {
            // Must run before the SelectedIndex assignments below, because setting index 0 on a
            // combo with no items throws ArgumentOutOfRangeException.
            InitializeMessageInCurrentLanguage();

            // get station information and make station list on comboBox
            foreach (string name in dgInfoIntfc.GetAllStationNames())
            {
                StationComboBox.Items.Add(name);
            }
            // Guards against a diagram with no stations.
            if (StationComboBox.Items.Count > 0)
            {
                StationComboBox.SelectedIndex = 0;
            }
            StationSettingComboBox.SelectedIndex = 0;
            TargetTimeComboBox.SelectedIndex = 0;
        }

        private void AnalyseButton_Click(object sender, EventArgs e)
        {
            string sTargetStationName = StationComboBox.Text;
            bool bIsFrom = (StationSettingComboBox.SelectedIndex == 0);
            // Designer limits are 0–23 for the start and 0–24 for the end, defaulting to 0 and 24;
            // both are passed with 0 minutes, e.g. 7 and 9 become 7:00 and 9:00.
            int nStartHour = (int)StartHourNumericUpDown.Value;
            int nEndHour = (int)EndHourNumericUpDown.Value;

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            // Each run replaces the previous result rather than appending to it.
            ResultGridView.Rows.Clear();
            foreach (string name in dgInfoIntfc.GetAllStationNames())
            {
                // Skips the chosen station itself, since start and end would be the same.
                if (name == sTargetStationName)
                {
                    continue;
                }
                // With chosen station A and "from", the pair is A→name; with "to", it is name→A.
                string sStartStationName = bIsFrom ? sTargetStationName : name;
                string sEndStationName = bIsFrom ? name : sTargetStationName;
                // Short-circuit means GetTripCount is read only after a successful analysis;
                // failed pairs and pairs with zero trips get no row, so rows follow station order
                // but may skip stations.
                if (tripanalysis.StartAnalysis(TargetTimeComboBox.SelectedIndex == 0, sStartStationName, sEndStationName,
                    nStartHour, 0, nEndHour, 0) && tripanalysis.GetTripCount() > 0)
                {
                    // 乗車機会の速度は2本目からある
                    bool bHasTripChance = tripanalysis.GetTripCount() >= 2;
                    // With exactly one trip, the three trip-chance columns show "----" while the
                    // count and the last speed are still filled; numbers use one decimal place.
                    ResultGridView.Rows.Add(name, tripanalysis.GetTripCount(),
                        bHasTripChance ? tripanalysis.GetMeanTripChanceSpeed().ToString("F1") : "----",
                        bHasTripChance ? tripanalysis.GetMaximumTripChanceSpeed().ToString("F1") : "----",
                        bHasTripChance ? tripanalysis.GetMinimumTripChanceSpeed().ToString("F1") : "----",
                        tripanalysis.GetMeanTripSpeed().ToString("F1"));
                }
            }
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region Component Designer generated code
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label StationSettingLabel;
        private System.Windows.Forms.ComboBox StationSettingComboBox;
        private System.Windows.Forms.ComboBox StationComboBox;
        private System.Windows.Forms.Label TimeLabel;
        private System.Windows.Forms.NumericUpDown StartHourNumericUpDown;
        private System.Windows.Forms.Label StartHourLabel;
        private System.Windows.Forms.NumericUpDown EndHourNumericUpDown;
        private System.Windows.Forms.Label EndHourLabel;
        private System.Windows.Forms.Label TargetTimeLabel;
        private System.Windows.Forms.ComboBox TargetTimeComboBox;
        private System.Windows.Forms.DataGridView ResultGridView;
        private System.Windows.Forms.Button AnalyseButton;
        private System.Windows.Forms.Button CloseButton;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The end hour starts at 24 and the start hour at 0, so the default range covers the whole
        /// day.
        /// </summary>
        private void InitializeComponent()
        {
            this.StationSettingLabel = new System.Windows.Forms.Label();
            this.StationSettingComboBox = new System.Windows.Forms.ComboBox();
            this.StationComboBox = new System.Windows.Forms.ComboBox();
            this.TimeLabel = new System.Windows.Forms.Label();
            this.StartHourNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.StartHourLabel = new System.Windows.Forms.Label();
            this.EndHourNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.EndHourLabel = new System.Windows.Forms.Label();
            this.TargetTimeLabel = new System.Windows.Forms.Label();
            this.TargetTimeComboBox = new System.Windows.Forms.ComboBox();
            this.ResultGridView = new System.Windows.Forms.DataGridView();
            this.AnalyseButton = new System.Windows.Forms.Button();
            this.CloseButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.StartHourNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EndHourNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ResultGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // StationSettingLabel
            // 
            this.StationSettingLabel.AutoSize = true;
            this.StationSettingLabel.Location = new System.Drawing.Point(12, 15);
            this.StationSettingLabel.Name = "StationSettingLabel";
            this.StationSettingLabel.Text = "駅設定";
            // 
            // StationSettingComboBox
            // 
            this.StationSettingComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.StationSettingComboBox.Location = new System.Drawing.Point(80, 12);
            this.StationSettingComboBox.Name = "StationSettingComboBox";
            this.StationSettingComboBox.Size = new System.Drawing.Size(80, 20);
            this.StationSettingComboBox.TabIndex = 0;
            // 
            // StationComboBox
            // 
            this.StationComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.StationComboBox.Location = new System.Drawing.Point(170, 12);
            this.StationComboBox.Name = "StationComboBox";
            this.StationComboBox.Size = new System.Drawing.Size(121, 20);
            this.StationComboBox.TabIndex = 1;
            // 
            // TimeLabel
            // 
            this.TimeLabel.AutoSize = true;
            this.TimeLabel.Location = new System.Drawing.Point(12, 45);
            this.TimeLabel.Name = "TimeLabel";
            this.TimeLabel.Text = "時間";
            // 
            // StartHourNumericUpDown
            // 
            this.StartHourNumericUpDown.Location = new System.Drawing.Point(80, 42);
            this.StartHourNumericUpDown.Maximum = new decimal(new int[] { 23, 0, 0, 0 });
            this.StartHourNumericUpDown.Name = "StartHourNumericUpDown";
            this.StartHourNumericUpDown.Size = new System.Drawing.Size(45, 19);
            this.StartHourNumericUpDown.TabIndex = 2;
            // 
            // StartHourLabel
            // 
            this.StartHourLabel.AutoSize = true;
            this.StartHourLabel.Location = new System.Drawing.Point(128, 45);
            this.StartHourLabel.Name = "StartHourLabel";
            this.StartHourLabel.Text = "時";
            // 
            // EndHourNumericUpDown
            // 
            this.EndHourNumericUpDown.Location = new System.Drawing.Point(170, 42);
            this.EndHourNumericUpDown.Maximum = new decimal(new int[] { 24, 0, 0, 0 });
            this.EndHourNumericUpDown.Name = "EndHourNumericUpDown";
            this.EndHourNumericUpDown.Size = new System.Drawing.Size(45, 19);
            this.EndHourNumericUpDown.TabIndex = 3;
            this.EndHourNumericUpDown.Value = new decimal(new int[] { 24, 0, 0, 0 });
            // 
            // EndHourLabel
            // 
            this.EndHourLabel.AutoSize = true;
            this.EndHourLabel.Location = new System.Drawing.Point(218, 45);
            this.EndHourLabel.Name = "EndHourLabel";
            this.EndHourLabel.Text = "時";
            // 
            // TargetTimeLabel
            // 
            this.TargetTimeLabel.AutoSize = true;
            this.TargetTimeLabel.Location = new System.Drawing.Point(12, 75);
            this.TargetTimeLabel.Name = "TargetTimeLabel";
            this.TargetTimeLabel.Text = "目標時刻";
            // 
            // TargetTimeComboBox
            // 
            this.TargetTimeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TargetTimeComboBox.Location = new System.Drawing.Point(80, 72);
            this.TargetTimeComboBox.Name = "TargetTimeComboBox";
            this.TargetTimeComboBox.Size = new System.Drawing.Size(121, 20);
            this.TargetTimeComboBox.TabIndex = 4;
            // 
            // ResultGridView
            // 
            this.ResultGridView.AllowUserToAddRows = false;
            this.ResultGridView.AllowUserToDeleteRows = false;
            this.ResultGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ResultGridView.Location = new System.Drawing.Point(12, 104);
            this.ResultGridView.Name = "ResultGridView";
            this.ResultGridView.ReadOnly = true;
            this.ResultGridView.RowHeadersVisible = false;
            this.ResultGridView.Size = new System.Drawing.Size(600, 220);
            this.ResultGridView.TabIndex = 5;
            // 
            // AnalyseButton
            // 
            this.AnalyseButton.Location = new System.Drawing.Point(456, 10);
            this.AnalyseButton.Name = "AnalyseButton";
            this.AnalyseButton.Size = new System.Drawing.Size(75, 23);
            this.AnalyseButton.TabIndex = 6;
            this.AnalyseButton.Text = "分析";
            this.AnalyseButton.UseVisualStyleBackColor = true;
            this.AnalyseButton.Click += new System.EventHandler(this.AnalyseButton_Click);
            // 
            // CloseButton
            // 
            this.CloseButton.Location = new System.Drawing.Point(537, 10);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(75, 23);
            this.CloseButton.TabIndex = 7;
            this.CloseButton.Text = "閉じる";
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // FormTripChanceSpeedAnalysis
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(624, 336);
            this.Controls.Add(this.StationSettingLabel);
            this.Controls.Add(this.StationSettingComboBox);
            this.Controls.Add(this.StationComboBox);
            this.Controls.Add(this.TimeLabel);
            this.Controls.Add(this.StartHourNumericUpDown);
            this.Controls.Add(this.StartHourLabel);
            this.Controls.Add(this.EndHourNumericUpDown);
            this.Controls.Add(this.EndHourLabel);
            this.Controls.Add(this.TargetTimeLabel);
            this.Controls.Add(this.TargetTimeComboBox);
            this.Controls.Add(this.ResultGridView);
            this.Controls.Add(this.AnalyseButton);
            this.Controls.Add(this.CloseButton);
            this.Name = "FormTripChanceSpeedAnalysis";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "乗車機会速度分析";
            this.Load += new System.EventHandler(this.FormTripChanceSpeedAnalysis_Load);
            ((System.ComponentModel.ISupportInitialize)(this.StartHourNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EndHourNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ResultGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
