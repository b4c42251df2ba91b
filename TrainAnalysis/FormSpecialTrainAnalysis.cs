/*
 * Shows results from a SpecialTrainAnalysis object in a Windows Forms dialog, for one train type
 * at a time and for one train ID within it. On Load, the type list box is filled with type names
 * that have at least one train ID, and the first entry is selected. That selection change repaints
 * both picture boxes and rebuilds the ID list. Each Paint handler maps the selected type name back
 * to its index in the diagram's train type settings, then draws lines of text coloured by the
 * analysis object's scores. The handlers depend on the fields set by the two-argument constructor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

using DiagramInfo;
using FunctionLib;
using MultiLanguage;

namespace TrainAnalysis
{
	public class FormSpecialTrainAnalysis : Form
	{
        /// <summary>
        /// Vertical step in pixels between drawn text rows: row n is drawn at y = n * 15, so row 3
        /// sits at y = 45.
        /// </summary>
        private const int ER_PICTUREBOX_LINEHEIGHT = 15;

        /// <summary>
        /// Source of the train type settings, whose list positions serve as the type indices passed
        /// to the analysis object.
        /// </summary>
        private DiagramInfo.DiagramInfoInterface dgInfoIntfc;
        /// <summary>
        /// Supplies every count, ratio, time, speed and score drawn by this form.
        /// </summary>
        private SpecialTrainAnalysis specialtrainanalysis;
        /// <summary>
        /// Used here only to compute the running time from departure and arrival.
        /// </summary>
        private FunctionLibInterface funcLibIntfc;
        /// <summary>
        /// Culture used for every localized label lookup in this form.
        /// </summary>
        private CultureInfo m_Culture;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ListBox TrainIDListBox;
		private System.Windows.Forms.Label EachResultLabel;
		private System.Windows.Forms.Label TrainIDLabel;
		private System.Windows.Forms.PictureBox EachResultPictureBox;
		private System.Windows.Forms.Button CloseButton;
		private System.Windows.Forms.Label TotalResultLabel;
		private System.Windows.Forms.Label TrainTypeLabel;
		private System.Windows.Forms.PictureBox TotalResultPictureBox;
		private System.Windows.Forms.ListBox TrainTypeListBox;

		/// <summary>
		/// Builds the controls only, leaving the data fields unset.
		/// </summary>
		public FormSpecialTrainAnalysis()
		{
			InitializeComponent();
		}

        public FormSpecialTrainAnalysis(DiagramInfo.DiagramInfoInterface dgInfoIntfc, SpecialTrainAnalysis specialtrainanalysis)
        {
            InitializeComponent();

            this.dgInfoIntfc = dgInfoIntfc;
            this.specialtrainanalysis = specialtrainanalysis;

            funcLibIntfc = new FunctionLibInterface();
            // The culture is read once, so a later change to the current culture does not affect
            // this dialog's labels.
            m_Culture = CultureInfo.CurrentCulture;
        }

        /// <summary>
        /// Replaces the designer's default texts with strings for m_Culture; Load calls it before
        /// the dialog is first shown.
        /// </summary>
        private void InitializeMessageInCurrentLanguage()
        {
            MultiLanguageInterface multilanguageIntfc = new MultiLanguageInterface();

            string SpecialTrainAnalysisDialogTitle = multilanguageIntfc.Get_SpecialTrainAnalysisDialogTitle(m_Culture);
            string TrainType = multilanguageIntfc.Get_TrainType(m_Culture);
            string TrainID = multilanguageIntfc.Get_TrainID(m_Culture);
            string EachResult = multilanguageIntfc.Get_EachResult(m_Culture);
            string TotalResult = multilanguageIntfc.Get_TotalResult(m_Culture);
            string Close = multilanguageIntfc.Get_Close(m_Culture);

            this.Text = SpecialTrainAnalysisDialogTitle;
            this.TrainTypeLabel.Text = TrainType;
            this.TrainIDLabel.Text = TrainID;
            this.EachResultLabel.Text = EachResult;
            this.TotalResultLabel.Text = TotalResult;
            this.CloseButton.Text = Close;
        }

        //列車種別リストボックスで選択されている列車種別のインデックスを返す
        private int GetTrainType()
        {
            // With nothing selected, -1 is returned without looking at the settings.
            if (this.TrainTypeListBox.SelectedIndex == -1)
            {
                return -1;
            }

            // Stays -1 if no setting's Type equals the selected text.
            int nNewTrainTypeIndex = -1;
            // The list box stores type names, not indices, so the name is matched against the
            // settings list and the first match gives the index.
            string strSelectedTrainType = this.TrainTypeListBox.Items[this.TrainTypeListBox.SelectedIndex].ToString();
            List<TrainTypeSetting> trainTypeSettings = dgInfoIntfc.dgSetting.GetTrainTypeSettings();
            for (int i = 0; i < trainTypeSettings.Count; i++)
            {
                if (trainTypeSettings[i].Type == strSelectedTrainType)
                {
                    nNewTrainTypeIndex = i;
                    break;
                }
            }

            return nNewTrainTypeIndex;
        }

        //総合結果ピクチャーボックスを描画する
        private void DrawTotalResult(Graphics g, int nType)
        {
            // Label strings are looked up again on every paint.
            MultiLanguageInterface multilanguageIntfc = new MultiLanguageInterface();

            string StopRatio = multilanguageIntfc.Get_StopRatio (m_Culture);
            string Average = multilanguageIntfc.Get_Average (m_Culture);
            string SmoothedSpeed = multilanguageIntfc.Get_SmoothedSpeed (m_Culture);

            Font drawFont = new Font("Arial", 10);
            SolidBrush drawBlackBrush = new SolidBrush(Color.Black);
            SolidBrush drawBlueBrush = new SolidBrush(Color.Blue);
            SolidBrush drawRedBrush = new SolidBrush(Color.Red);

            // Both means are for the whole type index nType, not for any single train.
            float fMeanStopRatio = specialtrainanalysis.GetMeanStopRatio(nType);
            float fMeanTrainSpeed = specialtrainanalysis.GetMeanTrainSpeed(nType);

            g.DrawString("<" + StopRatio + ">", drawFont, drawBlueBrush, 0, 0);
            // Only a score of exactly 0 turns the average red; any other score draws it black.
            if (specialtrainanalysis.GetScoreOfStopRatio(fMeanStopRatio) != 0)
            {
                // The stored ratio is a fraction, so 0.75 is shown as "75 %".
                g.DrawString(Average + " : " + (fMeanStopRatio*100).ToString() + " %", drawFont, drawBlackBrush, 0, ER_PICTUREBOX_LINEHEIGHT);
            }
            else
            {
                g.DrawString(Average + " : " + (fMeanStopRatio*100).ToString() + " %", drawFont, drawRedBrush, 0, ER_PICTUREBOX_LINEHEIGHT);
            }

            // y = 45 is three line heights, which leaves row 2 blank between the two sections.
            g.DrawString("<" + SmoothedSpeed +">", drawFont, drawBlueBrush, 0, 45);
            if (specialtrainanalysis.GetScoreOfTrainSpeed(fMeanTrainSpeed) != 0)
            {
                // Row 4 (y = 60) holds the speed average under its header.
                g.DrawString(Average + " : " + fMeanTrainSpeed.ToString() + " km/h", drawFont, drawBlackBrush, 0, 60);
            }
            else
            {
                g.DrawString(Average + " : " + fMeanTrainSpeed.ToString() + " km/h", drawFont, drawRedBrush, 0, 60);
            }
        }

        //個別結果ピクチャーボックスを描画する
        private void DrawEachResult(Graphics g, int nType, string id)
        {
            MultiLanguageInterface multilanguageIntfc = new MultiLanguageInterface();

            string Stop = multilanguageIntfc.Get_Stop(m_Culture);
            string StationCount = multilanguageIntfc.Get_StationCount(m_Culture);
            string StationCountInAllStoppingSection = multilanguageIntfc.Get_StationCountInAllStoppingSection(m_Culture);
            string StopRatio = multilanguageIntfc.Get_StopRatio(m_Culture);
            string Speed = multilanguageIntfc.Get_Speed(m_Culture);
            string TripDistance = multilanguageIntfc.Get_TripDistance(m_Culture);
            string DepartureTimeTitle = multilanguageIntfc.Get_DepartureTimeTitle(m_Culture);
            string ArrivalTimeTitle = multilanguageIntfc.Get_ArrivalTimeTitle(m_Culture);
            string Hours = multilanguageIntfc.Get_HoursOnTimeModificationDialog(m_Culture);
            string Minute = multilanguageIntfc.Get_MinuteOnTrainOperationDialog(m_Culture);
            string Second = multilanguageIntfc.Get_SecondOnTrainOperationDialog(m_Culture);
            string TimeToRun = multilanguageIntfc.Get_TimeToRun(m_Culture);
            string SmoothedSpeed = multilanguageIntfc.Get_SmoothedSpeed(m_Culture);

            Font drawFont = new Font("Arial", 10);
            SolidBrush drawBlackBrush = new SolidBrush(Color.Black);
            SolidBrush drawBlueBrush = new SolidBrush(Color.Blue);
            SolidBrush drawOrangeBrush = new SolidBrush(Color.Orange);
            SolidBrush drawRedBrush = new SolidBrush(Color.Red);

            // If the analysis object does not know this type and ID pair, nothing is drawn and the
            // box stays blank.
            if (specialtrainanalysis.Contains(nType, id))
            {
                int nStopCount = specialtrainanalysis.GetStopCount(nType, id);
                int nAllStopCount = specialtrainanalysis.GetAllStopCount(nType, id);
                float fStopRatio = specialtrainanalysis.GetStopRatio(nType, id);
                float fTripDistance = specialtrainanalysis.GetTripDistance(nType, id);
                var departureTime = specialtrainanalysis.GetDepartureTime(nType, id);
                var arrivalTime = specialtrainanalysis.GetArrivalTime(nType, id);
                // The running time is arrival minus departure; only its Hours, Minutes and Seconds
                // parts are shown below.
                var dfValue = funcLibIntfc.SubtractTimes(arrivalTime, departureTime);
                float fTrainSpeed = specialtrainanalysis.GetTrainSpeed(nType, id);

                g.DrawString("<" + Stop + ">", drawFont, drawBlueBrush, 0, 0);
                g.DrawString(StationCount + " : " + nStopCount.ToString(), drawFont, drawBlackBrush, 0, ER_PICTUREBOX_LINEHEIGHT);
                g.DrawString(StationCountInAllStoppingSection + " : " + nAllStopCount.ToString(), drawFont, drawBlackBrush, 0, ER_PICTUREBOX_LINEHEIGHT * 2);
                // The score is split into three bands: below 0.5 is red, 0.5 up to below 0.8 is
                // orange, and 0.8 or more is black. For example, a score of 0.6 is drawn orange.
                if (specialtrainanalysis.GetScoreOfStopRatio(fStopRatio) < 0.5)
                {
                    g.DrawString(StopRatio + " : " + (fStopRatio * 100).ToString() + " %", drawFont, drawRedBrush, 0, ER_PICTUREBOX_LINEHEIGHT * 3);
                }
                else if (specialtrainanalysis.GetScoreOfStopRatio(fStopRatio) < 0.8)
                {
                    g.DrawString(StopRatio + " : " + (fStopRatio * 100).ToString() + " %", drawFont, drawOrangeBrush, 0, ER_PICTUREBOX_LINEHEIGHT * 3);
                }
                else
                {
                    g.DrawString(StopRatio + " : " + (fStopRatio * 100).ToString() + " %", drawFont, drawBlackBrush, 0, ER_PICTUREBOX_LINEHEIGHT * 3);
                }
                // Row 4 is left blank to separate the stop section from the speed section, which
                // starts at row 5.
                g.DrawString("<" + Speed + ">", drawFont, drawBlueBrush, 0, ER_PICTUREBOX_LINEHEIGHT * 5);
                g.DrawString(TripDistance + " : " + fTripDistance.ToString() + " km", drawFont, drawBlackBrush, 0, ER_PICTUREBOX_LINEHEIGHT * 6);
                // "T" formats with the current culture's long time pattern.
                g.DrawString(DepartureTimeTitle + " : " + departureTime.ToString("T"), drawFont, drawBlackBrush, 0, ER_PICTUREBOX_LINEHEIGHT * 7);
                g.DrawString(ArrivalTimeTitle + " : " + arrivalTime.ToString("T"), drawFont, drawBlackBrush, 0, ER_PICTUREBOX_LINEHEIGHT * 8);
                string Time = "";
                // Hours and seconds are omitted when zero, while minutes always appear. For
                // example, 1 h 0 min 30 s gives "1" + Hours + "0" + Minute + "30" + Second, and 0
                // h 45 min 0 s gives just "45" + Minute.
                if (dfValue.Hours != 0)
                {
                    Time = dfValue.Hours.ToString() + Hours;
                }
                Time = Time + dfValue.Minutes.ToString() + Minute;
                if (dfValue.Seconds != 0)
                {
                    Time = Time + dfValue.Seconds.ToString() + Second;
                }
                g.DrawString(TimeToRun + " : " + Time, drawFont, drawBlackBrush, 0, ER_PICTUREBOX_LINEHEIGHT * 9);
                // The speed score uses the same 0.5 and 0.8 bands as the stop ratio above.
                if (specialtrainanalysis.GetScoreOfTrainSpeed(fTrainSpeed) < 0.5)
                {
                    g.DrawString(SmoothedSpeed + " : " + fTrainSpeed.ToString() + " km/h", drawFont, drawRedBrush, 0, ER_PICTUREBOX_LINEHEIGHT * 10);
                }
                else if (specialtrainanalysis.GetScoreOfTrainSpeed(fTrainSpeed) < 0.8)
                {
                    g.DrawString(SmoothedSpeed + " : " + fTrainSpeed.ToString() + " km/h", drawFont, drawOrangeBrush, 0, ER_PICTUREBOX_LINEHEIGHT * 10);
                }
                else
                {
                    g.DrawString(SmoothedSpeed + " : " + fTrainSpeed.ToString() + " km/h", drawFont, drawBlackBrush, 0, ER_PICTUREBOX_LINEHEIGHT * 10);
                }
            }
        }

        //列車番号の配列を再構築する関数
        private void UpdateTrainIDList(int nType)
        {
            // A null list leaves the ID list box empty after the clear below.
            List<string> ids = specialtrainanalysis.GetTrainIDs(nType);

            // The old IDs are removed before the new ones are added, so IDs from the previous type
            // never remain.
            TrainIDListBox.Items.Clear();

            if (ids != null)
            {
                foreach (string id in ids)
                {
                    TrainIDListBox.Items.Add(id);
                }
            }
        }
 
        private void FormSpecialTrainAnalysis_Load(object sender, System.EventArgs e)
        {
            // Labels are localized before the list is filled, so the dialog first appears with
            // translated texts.
            InitializeMessageInCurrentLanguage();

            //列車種別の配列作成
            List<TrainTypeSetting> trainTypeSettings = dgInfoIntfc.dgSetting.GetTrainTypeSettings();
            // The loop starts at 1, so the first train type setting is never offered. The position
            // i is the index that GetTrainType later recovers from the name.
            for (int i = 1; i < trainTypeSettings.Count; i++)
            {
                string strWorkTrainType = trainTypeSettings[i].Type;

                // Types with no train IDs are left out, so every listed type has at least one ID.
                if (specialtrainanalysis.GetTrainIDCount(i) != 0)
                {
                    this.TrainTypeListBox.Items.Add(strWorkTrainType);
                }
            }
            // Setting SelectedIndex raises TrainTypeListBox_SelectedIndexChanged, which fills the
            // ID list. With no listed types, both lists stay empty.
            if (this.TrainTypeListBox.Items.Count >= 1)
            {
                this.TrainTypeListBox.SelectedIndex = 0;
            }            
        }

        private void TrainTypeListBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Refresh repaints both boxes at once; their Paint handlers read the new type
            // selection themselves.
            TotalResultPictureBox.Refresh();
            EachResultPictureBox.Refresh();

            int nNewTrainTypeIndex = GetTrainType();

            //列車番号の配列を再構築する
            UpdateTrainIDList(nNewTrainTypeIndex);
        }

        private void TotalResultPictureBox_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // The type is looked up anew on each paint rather than cached, so the box always
            // matches the current list selection.
            int nNewTrainTypeIndex = GetTrainType();

            //総合結果ピクチャーボックスを描画
            DrawTotalResult(e.Graphics, nNewTrainTypeIndex);
        }

        private void TrainIDListBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Only a repaint is needed, because EachResultPictureBox_Paint reads both selections
            // itself.
            EachResultPictureBox.Refresh();
        }

        private void EachResultPictureBox_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // Without a selected ID the box is left blank.
            if (TrainIDListBox.SelectedIndex != -1)
            {
                //列車番号リストボックスで現在選択している列車番号を取得する
                string id = TrainIDListBox.Items[TrainIDListBox.SelectedIndex].ToString();

                // The ID is drawn against the currently selected type, since the same ID text can
                // only be looked up together with its type index.
                int nNewTrainTypeIndex = GetTrainType();

                //個別結果ピクチャーボックスを描画
                DrawEachResult(e.Graphics, nNewTrainTypeIndex, id);
            }
        }

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer's component container is disposed here, and only on an explicit
			// Dispose, not from a finalizer.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
        #region コンポーネント デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSpecialTrainAnalysis));
            this.TrainIDListBox = new System.Windows.Forms.ListBox();
            this.EachResultLabel = new System.Windows.Forms.Label();
            this.TrainIDLabel = new System.Windows.Forms.Label();
            this.EachResultPictureBox = new System.Windows.Forms.PictureBox();
            this.CloseButton = new System.Windows.Forms.Button();
            this.TotalResultLabel = new System.Windows.Forms.Label();
            this.TrainTypeLabel = new System.Windows.Forms.Label();
            this.TotalResultPictureBox = new System.Windows.Forms.PictureBox();
            this.TrainTypeListBox = new System.Windows.Forms.ListBox();
            ((System.ComponentModel.ISupportInitialize)(this.EachResultPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TotalResultPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // TrainIDListBox
            // 
            this.TrainIDListBox.FormattingEnabled = true;
            this.TrainIDListBox.ItemHeight = 12;
            this.TrainIDListBox.Location = new System.Drawing.Point(210, 46);
            this.TrainIDListBox.Name = "TrainIDListBox";
            this.TrainIDListBox.Size = new System.Drawing.Size(98, 244);
            this.TrainIDListBox.TabIndex = 17;
            this.TrainIDListBox.SelectedIndexChanged += new System.EventHandler(this.TrainIDListBox_SelectedIndexChanged);
            // 
            // EachResultLabel
            // 
            this.EachResultLabel.AutoSize = true;
            this.EachResultLabel.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.EachResultLabel.Location = new System.Drawing.Point(328, 24);
            this.EachResultLabel.Name = "EachResultLabel";
            this.EachResultLabel.Size = new System.Drawing.Size(76, 16);
            this.EachResultLabel.TabIndex = 16;
            this.EachResultLabel.Text = "個別結果";
            // 
            // TrainIDLabel
            // 
            this.TrainIDLabel.AutoSize = true;
            this.TrainIDLabel.Location = new System.Drawing.Point(208, 24);
            this.TrainIDLabel.Name = "TrainIDLabel";
            this.TrainIDLabel.Size = new System.Drawing.Size(53, 12);
            this.TrainIDLabel.TabIndex = 15;
            this.TrainIDLabel.Text = "列車番号";
            // 
            // EachResultPictureBox
            // 
            this.EachResultPictureBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.EachResultPictureBox.Location = new System.Drawing.Point(328, 46);
            this.EachResultPictureBox.Name = "EachResultPictureBox";
            this.EachResultPictureBox.Size = new System.Drawing.Size(216, 242);
            this.EachResultPictureBox.TabIndex = 14;
            this.EachResultPictureBox.TabStop = false;
            this.EachResultPictureBox.Paint += new System.Windows.Forms.PaintEventHandler(this.EachResultPictureBox_Paint);
            // 
            // CloseButton
            // 
            this.CloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CloseButton.Location = new System.Drawing.Point(573, 46);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(75, 23);
            this.CloseButton.TabIndex = 13;
            this.CloseButton.Text = "閉じる";
            this.CloseButton.UseVisualStyleBackColor = true;
            // 
            // TotalResultLabel
            // 
            this.TotalResultLabel.AutoSize = true;
            this.TotalResultLabel.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.TotalResultLabel.Location = new System.Drawing.Point(23, 159);
            this.TotalResultLabel.Name = "TotalResultLabel";
            this.TotalResultLabel.Size = new System.Drawing.Size(76, 16);
            this.TotalResultLabel.TabIndex = 12;
            this.TotalResultLabel.Text = "総合結果";
            // 
            // TrainTypeLabel
            // 
            this.TrainTypeLabel.AutoSize = true;
            this.TrainTypeLabel.Location = new System.Drawing.Point(23, 24);
            this.TrainTypeLabel.Name = "TrainTypeLabel";
            this.TrainTypeLabel.Size = new System.Drawing.Size(53, 12);
            this.TrainTypeLabel.TabIndex = 11;
            this.TrainTypeLabel.Text = "列車種別";
            // 
            // TotalResultPictureBox
            // 
            this.TotalResultPictureBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.TotalResultPictureBox.Location = new System.Drawing.Point(25, 184);
            this.TotalResultPictureBox.Name = "TotalResultPictureBox";
            this.TotalResultPictureBox.Size = new System.Drawing.Size(163, 104);
            this.TotalResultPictureBox.TabIndex = 10;
            this.TotalResultPictureBox.TabStop = false;
            this.TotalResultPictureBox.Paint += new System.Windows.Forms.PaintEventHandler(this.TotalResultPictureBox_Paint);
            // 
            // TrainTypeListBox
            // 
            this.TrainTypeListBox.FormattingEnabled = true;
            this.TrainTypeListBox.ItemHeight = 12;
            this.TrainTypeListBox.Location = new System.Drawing.Point(23, 46);
            this.TrainTypeListBox.Name = "TrainTypeListBox";
            this.TrainTypeListBox.Size = new System.Drawing.Size(97, 100);
            this.TrainTypeListBox.TabIndex = 9;
            this.TrainTypeListBox.SelectedIndexChanged += new System.EventHandler(this.TrainTypeListBox_SelectedIndexChanged);
            // 
            // FormSpecialTrainAnalysis
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(677, 317);
            this.Controls.Add(this.TrainIDListBox);
            this.Controls.Add(this.EachResultLabel);
            this.Controls.Add(this.TrainIDLabel);
            this.Controls.Add(this.EachResultPictureBox);
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.TotalResultLabel);
            this.Controls.Add(this.TrainTypeLabel);
            this.Controls.Add(this.TotalResultPictureBox);
            this.Controls.Add(this.TrainTypeListBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormSpecialTrainAnalysis";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "優等列車分析";
            this.Load += new System.EventHandler(this.FormSpecialTrainAnalysis_Load);
            ((System.ComponentModel.ISupportInitialize)(this.EachResultPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TotalResultPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
