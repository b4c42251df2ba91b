/*
 * Dialog that shows one car management number and the trains it covers, and lets the user change
 * that number. The detailed constructor indexes every train by ID, adds derived keys for each
 * TrainSplitMergeInfo item of a train, and picks the car management item that links strPrevTrnID
 * to strNextTrnID. Load fills the number box and the train list from that item. ModifyButton_Click
 * asks FormCarMngmtNumSelect for a new number and writes it back. The parameterless constructor
 * loads no data, so Load leaves the form empty.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using FunctionLib;
using MultiLanguage;
using System.Globalization;

namespace DiagramInfo
{
    public partial class FormCarMgmtNumEdit : Form
    {
        private CarManagementInfo carmgmtinfo;
        private TrainSplitMergeInfo trnSplitMergeInfo;
        private TrainInfo trnInfo;
        /// <summary>
        /// Maps a train ID, or a derived sub-car key, to its TrainItem; each derived key points to
        /// the same TrainItem as its parent ID.
        /// </summary>
        private Dictionary<string, TrainItem> trainsdic;
        /// <summary>
        /// Null when no item matches the prev/next pair; the form then shows no number and no
        /// trains.
        /// </summary>
        private CarManagementItem m_CarMngmtItem;
        private CultureInfo m_Culture;

        public FormCarMgmtNumEdit()
        {
            InitializeComponent();
            // カルチャの取得
            m_Culture = CultureInfo.CurrentCulture;
        }

        public FormCarMgmtNumEdit(CarManagementInfo carMgmtInfo,
                                  TrainSplitMergeInfo trnSplitMergeInfo, TrainInfo trnInfo,
                                  string strPrevTrnID, string strNextTrnID)
        {
            InitializeComponent();
            // カルチャの取得
            m_Culture = CultureInfo.CurrentCulture;

            string SPLIT_STR = "";
            // The separator is chosen by exact culture name, so only ja-JP uses the Japanese key
            // string. Lookups in UpdateTrainsListBox find a derived key only when the item's IDs
            // use the same separator.
            if (m_Culture.Name == "ja-JP")
            {
                SPLIT_STR = FixedValues.SUBCARS_KEY_STRING_J;
            }
            else
            {
                SPLIT_STR = FixedValues.SUBCARS_KEY_STRING;
            }

            carmgmtinfo = carMgmtInfo;
            this.trnSplitMergeInfo = trnSplitMergeInfo;
            this.trnInfo = trnInfo;

            trainsdic = new Dictionary<string, TrainItem>();
            List<TrainItem> tmptrns;
            tmptrns = this.trnInfo.GetTrains(true);
            // Each ID gets its own key, then keys ID+SPLIT_STR+1 up to ID+SPLIT_STR+n, where n is
            // the item count. For ID 101 with 2 items, the keys are 101, 101{sep}1 and 101{sep}2.
            // Dictionary.Add throws ArgumentException if a key repeats, including across the two
            // GetTrains lists.
            for (int ii = 0; ii < tmptrns.Count; ii++)
            {
                trainsdic.Add(tmptrns[ii].ID, tmptrns[ii]);
                if (this.trnSplitMergeInfo.GetItemCount(tmptrns[ii].ID) > 0)
                {
                    for (int jj = 0; jj < this.trnSplitMergeInfo.GetItemCount(tmptrns[ii].ID); jj++)
                    {
                        trainsdic.Add(tmptrns[ii].ID + SPLIT_STR + (jj + 1).ToString(), tmptrns[ii]);
                    }
                }
            }
            tmptrns = this.trnInfo.GetTrains(false);
            for (int ii = 0; ii < tmptrns.Count; ii++)
            {
                trainsdic.Add(tmptrns[ii].ID, tmptrns[ii]);
                if (this.trnSplitMergeInfo.GetItemCount(tmptrns[ii].ID) > 0)
                {
                    for (int jj = 0; jj < this.trnSplitMergeInfo.GetItemCount(tmptrns[ii].ID); jj++)
                    {
                        trainsdic.Add(tmptrns[ii].ID +SPLIT_STR+ (jj + 1).ToString(), tmptrns[ii]);
                    }
                }
            }

            this.m_CarMngmtItem = this.carmgmtinfo.FindCarManagementItem(strPrevTrnID);
            if (this.m_CarMngmtItem != null)
            {
                // The item is kept only if its next train after strPrevTrnID is strNextTrnID. An
                // item that contains the previous train but continues to another train is dropped.
                if (this.m_CarMngmtItem.GetNextTrainID(strPrevTrnID) != strNextTrnID)
                {
                    this.m_CarMngmtItem = null;
                }
            }
        }

        private void IntializeMessageInCurrentLanguage()
        {
            MultiLanguageInterface mli = new MultiLanguageInterface();

            string title = mli.Get_CarManagementNumberModificationDialogTitle(m_Culture);

            string carManagementNumber = mli.Get_CarManagementNumber(m_Culture);
            string trainInfo = mli.Get_TrainInfo(m_Culture);

            string modify = mli.Get_Modify(m_Culture);
            string close = mli.Get_Close(m_Culture);

            this.Text = title;

            CarMngmtNumberLabel.Text = carManagementNumber;
            TrainInfoLabel.Text = trainInfo;
            
            ModifyButton.Text = modify;
            CloseButton.Text = close;
        }

        private void UpdateTrainsListBox()
        {
            if (this.m_CarMngmtItem == null)
            {
                return;
            }

            List<string> idstring = this.m_CarMngmtItem.GetTrainIDs();

            // A null ID list leaves the list box unchanged; otherwise the list is cleared and
            // rebuilt in the item's order.
            if (idstring != null)
            {
                this.TrainsListBox.Items.Clear();
                foreach (string id in idstring)
                {
                    string trainInfo=""; // 列車情報表示
                    // IDs missing from trainsdic are listed as the bare ID.
                    if (this.trainsdic.ContainsKey(id))
                    {
                        TrainItem trn = this.trainsdic[id];
                        string startStationName = carmgmtinfo.GetStartStnName(trn, trnSplitMergeInfo.GetCarsIDFromTrainID(id), trnSplitMergeInfo);
                        DateTime startTime = trn.GetTime(trn.IsDown, startStationName);
                        // Names longer than six characters are cut to five characters plus "...";
                        // for example, a seven-character name keeps its first five.
                        if (startStationName.Length > 6)
                        {
                            startStationName = startStationName.Substring(0, 5) + "...";
                        }
                        string endStationName = carmgmtinfo.GetEndStnName(trn, trnSplitMergeInfo.GetCarsIDFromTrainID(id), trnSplitMergeInfo);
                        DateTime endTime = trn.GetTime(!trn.IsDown, endStationName);
                        if (endStationName.Length > 6)
                        {
                            endStationName = endStationName.Substring(0, 5) + "...";
                        }

                        // A (直通) mark is added only when the shown name equals the train's own
                        // start or end name and the matching ToOther flag is set. Because the
                        // comparison uses the possibly shortened name, names over six characters
                        // get no mark. For trains that are not down, the start name is compared
                        // with endStationName and the end name with startStationName.
                        if (trn.IsDown)
                        {
                            if ((trn.GetStartStopStationsInfo().StartStnName == startStationName) && (trn.ToOther_Begin))
                            {
                                startStationName = "(直通)" + startStationName;
                            }
                            if ((trn.GetStartStopStationsInfo().EndStnName == endStationName) && (trn.ToOther_End))
                            {
                                endStationName += "(直通)";
                            }
                        }
                        else
                        {
                            if ((trn.GetStartStopStationsInfo().StartStnName == endStationName) && (trn.ToOther_Begin))
                            {
                                endStationName = "(直通)" + endStationName;
                            }
                            if ((trn.GetStartStopStationsInfo().EndStnName == startStationName) && (trn.ToOther_End))
                            {
                                startStationName += "(直通)";
                            }
                        }

                        // Each line reads id / time[station] - time[station], with times in the
                        // culture's long time pattern; for trains that are not down, the end pair
                        // is printed first.
                        if (trn.IsDown)
                        {
                            trainInfo = id + " / " + startTime.ToString("T") + "[" + startStationName + "] - " + endTime.ToString("T") + "[" + endStationName + "]";
                        }
                        else
                        {
                            trainInfo = id + " / " + endTime.ToString("T") + "[" + endStationName + "] - " + startTime.ToString("T") + "[" + startStationName + "]";
                        }
                    }
                    else
                    {
                        trainInfo = id;
                    }

                    this.TrainsListBox.Items.Add(trainInfo);
                }
            }
        }

        private void FormCarMgmtNumEdit_Load(object sender, EventArgs e)
        {
            // カレントカルチャのメッセージに書き換え
            IntializeMessageInCurrentLanguage();

            if (this.m_CarMngmtItem != null)
            {
                this.MgmtNumberTextBox.Text = this.m_CarMngmtItem.CarMgmtNumber;
            }
            this.UpdateTrainsListBox();
        }

        private void ModifyButton_Click(object sender, EventArgs e)
        {
            FormCarMngmtNumSelect dlg = new FormCarMngmtNumSelect(this.MgmtNumberTextBox.Text, this.carmgmtinfo);

            // On OK the new number goes into the item and the text box; with no item, only the
            // text box changes. The train list is not rebuilt.
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                string newcarnum = dlg.GetCarMngmtNum();
                if (this.m_CarMngmtItem != null)
                {
                    this.m_CarMngmtItem.CarMgmtNumber = newcarnum;
                }
                this.MgmtNumberTextBox.Text = newcarnum;
            }
        }
    }
}
