/*
 * Reorders the trains of one direction by the time each reaches a station picked from a combo box.
 * On OK, InitializeTimesDic gets every train's time at that station from ExternalFuncLib and files
 * the train index with its time in one of 24 per-hour dictionaries chosen by GetTimesDicPtr.
 * InitializeTrainIDListInThisHour builds a time-ordered index list for each hour.
 * ChangeSequenceOnThisStation joins hours 0 through 23 and passes the result to
 * TrainInfo.ChangeTrainSequenceWithThisTrainIDList. A train whose returned time is the zero
 * DateTime gets no entry, so it is missing from that list. The hour dictionaries are fields
 * created in the constructor and are not emptied between calls.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Globalization;

using MultiLanguage;

namespace DiagramInfo
{
    public class FormTrainSequenceOnStation : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button CancelButton;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.ComboBox StationNamesComboBox;
        private System.Windows.Forms.Label label1;

        /// <summary>
        /// Selects the direction for GetTrainCount, GetTrain and
        /// ChangeTrainSequenceWithThisTrainIDList.
        /// </summary>
        private bool                    bIsDown;
        /// <summary>
        /// stnNames fills the combo box. It is also passed, with stnsDic and lnInfoList, to
        /// GetTimeAtThisStation.
        /// </summary>
        private List<string>            stnNames;
        private Dictionary<string, StationItem>
                                        stnsDic;
        private TrainInfo               trInfo;
        private List<LineInfo>          lnInfoList;
        /// <summary>
        /// timesDicN holds the trains whose time at the chosen station falls in hour N. The key is
        /// the train's position in trInfo for this direction, and the value is that time.
        /// </summary>
        private Dictionary<int, DateTime>
                                        timesDic0;
        private Dictionary<int, DateTime>
                                        timesDic1;
        private Dictionary<int, DateTime>
                                        timesDic2;
        private Dictionary<int, DateTime>
                                        timesDic3;
        private Dictionary<int, DateTime>
                                        timesDic4;
        private Dictionary<int, DateTime>
                                        timesDic5;
        private Dictionary<int, DateTime>
                                        timesDic6;
        private Dictionary<int, DateTime>
                                        timesDic7;
        private Dictionary<int, DateTime>
                                        timesDic8;
        private Dictionary<int, DateTime>
                                        timesDic9;
        private Dictionary<int, DateTime>
                                        timesDic10;
        private Dictionary<int, DateTime>
                                        timesDic11;
        private Dictionary<int, DateTime>
                                        timesDic12;
        private Dictionary<int, DateTime>
                                        timesDic13;
        private Dictionary<int, DateTime>
                                        timesDic14;
        private Dictionary<int, DateTime>
                                        timesDic15;
        private Dictionary<int, DateTime>
                                        timesDic16;
        private Dictionary<int, DateTime>
                                        timesDic17;
        private Dictionary<int, DateTime>
                                        timesDic18;
        private Dictionary<int, DateTime>
                                        timesDic19;
        private Dictionary<int, DateTime>
                                        timesDic20;
        private Dictionary<int, DateTime>
                                        timesDic21;
        private Dictionary<int, DateTime>
                                        timesDic22;
        private Dictionary<int, DateTime>
                                        timesDic23;

        /// <summary>
        /// Supplies each train's time at a named station.
        /// </summary>
        ExternalFuncLib                 diExternalFuncLib;

        private System.Globalization.CultureInfo m_Culture;     // アセンブリの開始時のカルチャー

        public FormTrainSequenceOnStation()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        public FormTrainSequenceOnStation(bool bIsDown, List<string> stnNames, Dictionary<string, StationItem> stnsDic, TrainInfo trInfo, List<LineInfo> lnInfoList)
        {
            InitializeComponent();

            this.bIsDown = bIsDown;
            this.stnNames = stnNames;
            this.stnsDic = stnsDic;
            this.trInfo = trInfo;
            this.lnInfoList = lnInfoList;

            // All 24 dictionaries must exist before InitializeTimesDic runs, because it writes
            // into whichever one the hour selects without a null check.
            timesDic0 = new Dictionary<int, DateTime>();
            timesDic1 = new Dictionary<int, DateTime>();
            timesDic2 = new Dictionary<int, DateTime>();
            timesDic3 = new Dictionary<int, DateTime>();
            timesDic4 = new Dictionary<int, DateTime>();
            timesDic5 = new Dictionary<int, DateTime>();
            timesDic6 = new Dictionary<int, DateTime>();
            timesDic7 = new Dictionary<int, DateTime>();
            timesDic8 = new Dictionary<int, DateTime>();
            timesDic9 = new Dictionary<int, DateTime>();
            timesDic10 = new Dictionary<int, DateTime>();
            timesDic11 = new Dictionary<int, DateTime>();
            timesDic12 = new Dictionary<int, DateTime>();
            timesDic13 = new Dictionary<int, DateTime>();
            timesDic14 = new Dictionary<int, DateTime>();
            timesDic15 = new Dictionary<int, DateTime>();
            timesDic16 = new Dictionary<int, DateTime>();
            timesDic17 = new Dictionary<int, DateTime>();
            timesDic18 = new Dictionary<int, DateTime>();
            timesDic19 = new Dictionary<int, DateTime>();
            timesDic20 = new Dictionary<int, DateTime>();
            timesDic21 = new Dictionary<int, DateTime>();
            timesDic22 = new Dictionary<int, DateTime>();
            timesDic23 = new Dictionary<int, DateTime>();

            diExternalFuncLib = new ExternalFuncLib();

            //　アセンブリの開始時のカルチャーを取得する
            m_Culture = System.Globalization.CultureInfo.CurrentCulture;
        }

        /// <summary>
        /// Localizes the title, the prompt label and the Cancel caption. The OK button keeps its
        /// designer text.
        /// </summary>
        private void IntializeMessageInCurrentLanguage()
        {
            MultiLanguageInterface multiLanguageInterface = new MultiLanguageInterface();
            String strDialogTitle = multiLanguageInterface.Get_TrainSequenceOnStationDialogTitle(m_Culture);
            String strLabelString = multiLanguageInterface.Get_LabelStringOnTrainSequenceOnStationDialog(m_Culture);
            String strCancelButtonName = multiLanguageInterface.Get_Cancel(m_Culture);

            this.Text = strDialogTitle;
            label1.Text = strLabelString;
            CancelButton.Text = strCancelButtonName;
        }

        /// <summary>
        /// Fills the hour buckets for strName, sorts each bucket by time, and joins them. The hour
        /// is the primary sort key and the time within the hour the secondary one.
        /// </summary>
        private void ChangeSequenceOnThisStation(String strName)
        {
            InitializeTimesDic(strName);

            List<int>   trnsIDList0 = new List<int>();
            // Each hour gets its own list so that sorting stays inside that hour.
            InitializeTrainIDListInThisHour(trnsIDList0, 0);

            List<int>   trnsIDList1 = new List<int>();
            InitializeTrainIDListInThisHour(trnsIDList1, 1);

            List<int>   trnsIDList2 = new List<int>();
            InitializeTrainIDListInThisHour(trnsIDList2, 2);

            List<int>   trnsIDList3 = new List<int>();
            InitializeTrainIDListInThisHour(trnsIDList3, 3);

            List<int>   trnsIDList4 = new List<int>();
            InitializeTrainIDListInThisHour(trnsIDList4, 4);

            List<int>   trnsIDList5 = new List<int>();
            InitializeTrainIDListInThisHour(trnsIDList5, 5);

            List<int>   trnsIDList6 = new List<int>();
            InitializeTrainIDListInThisHour(trnsIDList6, 6);

            List<int>   trnsIDList7 = new List<int>();
            InitializeTrainIDListInThisHour(trnsIDList7, 7);

            List<int>   trnsIDList8 = new List<int>();
            InitializeTrainIDListInThisHour(trnsIDList8, 8);

            List<int>   trnsIDList9 = new List<int>();
            InitializeTrainIDListInThisHour(trnsIDList9, 9);

            List<int>   trnsIDList10 = new List<int>();
            InitializeTrainIDListInThisHour(trnsIDList10, 10);

            List<int>   trnsIDList11 = new List<int>();
            InitializeTrainIDListInThisHour(trnsIDList11, 11);

            List<int>   trnsIDList12 = new List<int>();
            InitializeTrainIDListInThisHour(trnsIDList12, 12);

            List<int>   trnsIDList13 = new List<int>();
            InitializeTrainIDListInThisHour(trnsIDList13, 13);

            List<int>   trnsIDList14 = new List<int>();
            InitializeTrainIDListInThisHour(trnsIDList14, 14);

            List<int>   trnsIDList15 = new List<int>();
            InitializeTrainIDListInThisHour(trnsIDList15, 15);

            List<int>   trnsIDList16 = new List<int>();
            InitializeTrainIDListInThisHour(trnsIDList16, 16);

            List<int>   trnsIDList17 = new List<int>();
            InitializeTrainIDListInThisHour(trnsIDList17, 17);

            List<int>   trnsIDList18 = new List<int>();
            InitializeTrainIDListInThisHour(trnsIDList18, 18);

            List<int>   trnsIDList19 = new List<int>();
            InitializeTrainIDListInThisHour(trnsIDList19, 19);

            List<int>   trnsIDList20 = new List<int>();
            InitializeTrainIDListInThisHour(trnsIDList20, 20);

            List<int>   trnsIDList21 = new List<int>();
            InitializeTrainIDListInThisHour(trnsIDList21, 21);

            List<int>   trnsIDList22 = new List<int>();
            InitializeTrainIDListInThisHour(trnsIDList22, 22);

            List<int>   trnsIDList23 = new List<int>();
            InitializeTrainIDListInThisHour(trnsIDList23, 23);

            // Joining in hour order puts a train at 0:10 ahead of one at 23:50, because hour 0 is
            // emitted first.
            List<int>   trnsIDList = new List<int>();
            foreach (int nTrainID in trnsIDList0)
            {
                trnsIDList.Add(nTrainID);
            }
            foreach (int nTrainID in trnsIDList1)
            {
                trnsIDList.Add(nTrainID);
            }
            foreach (int nTrainID in trnsIDList2)
            {
                trnsIDList.Add(nTrainID);
            }
            foreach (int nTrainID in trnsIDList3)
            {
                trnsIDList.Add(nTrainID);
            }
            foreach (int nTrainID in trnsIDList4)
            {
                trnsIDList.Add(nTrainID);
            }
            foreach (int nTrainID in trnsIDList5)
            {
                trnsIDList.Add(nTrainID);
            }
            foreach (int nTrainID in trnsIDList6)
            {
                trnsIDList.Add(nTrainID);
            }
            foreach (int nTrainID in trnsIDList7)
            {
                trnsIDList.Add(nTrainID);
            }
            foreach (int nTrainID in trnsIDList8)
            {
                trnsIDList.Add(nTrainID);
            }
            foreach (int nTrainID in trnsIDList9)
            {
                trnsIDList.Add(nTrainID);
            }
            foreach (int nTrainID in trnsIDList10)
            {
                trnsIDList.Add(nTrainID);
            }
            foreach (int nTrainID in trnsIDList11)
            {
                trnsIDList.Add(nTrainID);
            }
            foreach (int nTrainID in trnsIDList12)
            {
                trnsIDList.Add(nTrainID);
            }
            foreach (int nTrainID in trnsIDList13)
            {
                trnsIDList.Add(nTrainID);
            }
            foreach (int nTrainID in trnsIDList14)
            {
                trnsIDList.Add(nTrainID);
            }
            foreach (int nTrainID in trnsIDList15)
            {
                trnsIDList.Add(nTrainID);
            }
            foreach (int nTrainID in trnsIDList16)
            {
                trnsIDList.Add(nTrainID);
            }
            foreach (int nTrainID in trnsIDList17)
            {
                trnsIDList.Add(nTrainID);
            }
            foreach (int nTrainID in trnsIDList18)
            {
                trnsIDList.Add(nTrainID);
            }
            foreach (int nTrainID in trnsIDList19)
            {
                trnsIDList.Add(nTrainID);
            }
            foreach (int nTrainID in trnsIDList20)
            {
                trnsIDList.Add(nTrainID);
            }
            foreach (int nTrainID in trnsIDList21)
            {
                trnsIDList.Add(nTrainID);
            }
            foreach (int nTrainID in trnsIDList22)
            {
                trnsIDList.Add(nTrainID);
            }
            foreach (int nTrainID in trnsIDList23)
            {
                trnsIDList.Add(nTrainID);
            }

            // The list holds train positions as read by GetTrain during InitializeTimesDic. Trains
            // with no time at the station are absent from it.
            trInfo.ChangeTrainSequenceWithThisTrainIDList(bIsDown, trnsIDList);
        }

        /// <summary>
        /// Maps an hour to its bucket. It returns null for any value outside 0–23. Callers pass
        /// DateTime.Hour or the fixed 0–23 values, so they always get a bucket.
        /// </summary>
        private Dictionary<int, DateTime> GetTimesDicPtr(int nHour)
        {
            Dictionary<int, DateTime>  timesDicPtr = null;

            switch (nHour)
            {
                case 0:
                    timesDicPtr = timesDic0;
                    break;

                case 1:
                    timesDicPtr = timesDic1;
                    break;

                case 2:
                    timesDicPtr = timesDic2;
                    break;

                case 3:
                    timesDicPtr = timesDic3;
                    break;

                case 4:
                    timesDicPtr = timesDic4;
                    break;

                case 5:
                    timesDicPtr = timesDic5;
                    break;

                case 6:
                    timesDicPtr = timesDic6;
                    break;

                case 7:
                    timesDicPtr = timesDic7;
                    break;

                case 8:
                    timesDicPtr = timesDic8;
                    break;

                case 9:
                    timesDicPtr = timesDic9;
                    break;

                case 10:
                    timesDicPtr = timesDic10;
                    break;

                case 11:
                    timesDicPtr = timesDic11;
                    break;

                case 12:
                    timesDicPtr = timesDic12;
                    break;

                case 13:
                    timesDicPtr = timesDic13;
                    break;

                case 14:
                    timesDicPtr = timesDic14;
                    break;

                case 15:
                    timesDicPtr = timesDic15;
                    break;

                case 16:
                    timesDicPtr = timesDic16;
                    break;

                case 17:
                    timesDicPtr = timesDic17;
                    break;

                case 18:
                    timesDicPtr = timesDic18;
                    break;

                case 19:
                    timesDicPtr = timesDic19;
                    break;

                case 20:
                    timesDicPtr = timesDic20;
                    break;

                case 21:
                    timesDicPtr = timesDic21;
                    break;

                case 22:
                    timesDicPtr = timesDic22;
                    break;

                case 23:
                    timesDicPtr = timesDic23;
                    break;
            }

            return  timesDicPtr;
        }

        /// <summary>
        /// Records, for every train in this direction, its time at strName in the bucket for that
        /// time's hour.
        /// </summary>
        private void InitializeTimesDic(String strName)
        {
            // GetTrainCount is called again on each pass, so the bound follows the current count.
            for (int nTrnIndex = 0; nTrnIndex < trInfo.GetTrainCount(bIsDown); nTrnIndex++)
            {
                TrainItem   trainItem = trInfo.GetTrain(bIsDown, nTrnIndex);
                // The first argument is true for every train.
                DateTime    time = diExternalFuncLib.GetTimeAtThisStation(true, strName, trainItem, lnInfoList, stnNames, stnsDic);
                // A time equal to new DateTime(0) is treated as no time at this station, and the
                // train is skipped.
                if (time != new DateTime(0))
                {
                    // DateTime.Hour is always 0–23, so a bucket is always found here.
                    Dictionary<int, DateTime>  timesDicPtr = GetTimesDicPtr(time.Hour);

                    // Dictionary.Add throws on an existing key, so a position already in this
                    // bucket has its time replaced.
                    if (!timesDicPtr.ContainsKey(nTrnIndex))
                    {
                        timesDicPtr.Add(nTrnIndex, time);
                    }
                    else
                    {
                        timesDicPtr[nTrnIndex] = time;
                    }
                }
            }
        }

        /// <summary>
        /// Insertion sort into trnsIDList. Each train, taken in the order the dictionary lists its
        /// keys, goes before the first listed train with a strictly later time. For example, keys 2
        /// (7:10), 5 (7:05) and 3 (7:10) give [2], then [5,2], then [5,2,3].
        /// </summary>
        private void InitializeTrainIDListInThisHour(List<int> trnsIDList, int nHour)
        {
            Dictionary<int, DateTime>    timesDic = GetTimesDicPtr(nHour);

            foreach(int nTrainID in timesDic.Keys)
            {
                DateTime    time = timesDic[nTrainID];
                if (trnsIDList.Count == 0)
                {
                    trnsIDList.Add(nTrainID);
                }
                else
                {
                    bool bAdded = false;
                    for (int nIndex = 0; nIndex < trnsIDList.Count; nIndex++)
                    {
                        int trainid = trnsIDList[nIndex];
                        // The strict comparison sends an equal time after the trains already
                        // listed, so ties keep the order of arrival.
                        if (timesDic[trainid] > time)
                        {
                            trnsIDList.Insert(nIndex, nTrainID);
                            bAdded = true;
                            break;
                        }
                    }
                    // No listed train is later, so this one goes last.
                    if (!bAdded)
                    {
                        trnsIDList.Add(nTrainID);
                    }
                }
            }
        }

        /// <summary>
        /// Lists the station names in stnNames order and preselects the first. Setting
        /// SelectedIndex to 0 throws on an empty list, so stnNames needs at least one name.
        /// </summary>
        private void FormTrainSequenceOnStation_Load(object sender, EventArgs e)
        {
            this.IntializeMessageInCurrentLanguage();

            for (int nIndex = 0; nIndex < stnNames.Count; nIndex++)
            {
                StationNamesComboBox.Items.Add(stnNames[nIndex]);
            }
            StationNamesComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Applies the reorder for the chosen station before the OK DialogResult closes the form.
        /// </summary>
        private void OKButton_Click(object sender, EventArgs e)
        {
            // The combo is a DropDownList, so Text is one of the listed names.
            String strName = StationNamesComboBox.Text;

            ChangeSequenceOnThisStation(strName);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // The designer container is released only on explicit disposal.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormTrainSequenceOnStation));
            this.CancelButton = new System.Windows.Forms.Button();
            this.OKButton = new System.Windows.Forms.Button();
            this.StationNamesComboBox = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // CancelButton
            // 
            this.CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelButton.Location = new System.Drawing.Point(236, 69);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(75, 23);
            this.CancelButton.TabIndex = 7;
            this.CancelButton.Text = "キャンセル";
            this.CancelButton.UseVisualStyleBackColor = true;
            // 
            // OKButton
            // 
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.Location = new System.Drawing.Point(236, 29);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 6;
            this.OKButton.Text = "OK";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // StationNamesComboBox
            // 
            this.StationNamesComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.StationNamesComboBox.FormattingEnabled = true;
            this.StationNamesComboBox.Location = new System.Drawing.Point(23, 61);
            this.StationNamesComboBox.Name = "StationNamesComboBox";
            this.StationNamesComboBox.Size = new System.Drawing.Size(168, 20);
            this.StationNamesComboBox.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(21, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(141, 12);
            this.label1.TabIndex = 4;
            this.label1.Text = "基準とする駅名を指定します";
            // 
            // FormTrainSequenceOnStation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(335, 117);
            this.Controls.Add(this.CancelButton);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.StationNamesComboBox);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormTrainSequenceOnStation";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "駅基準での並べ替え";
            this.Load += new System.EventHandler(this.FormTrainSequenceOnStation_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
