/*
 * Edits the coupling sections (start station to end station) of one train's sub-car sets on a
 * working TrainSplitMergeInfo. Every read and write on that instance is keyed by the train's ID,
 * and a section's position in the list box is its item index. Add, Modify and Delete each change
 * the working instance and then rebuild the list box from it. The station combo boxes offer only
 * stations where the train has a timetable entry, in the order of lineInfoList.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

namespace DiagramInfo
{
    /// <summary>
    /// 一本の列車の分割/併合情報（付属編成ごとの連結区間）を編集するダイアログ
    /// 編集は写しに対して行い、OKのときに呼び出し元がGetTempTrainSplitMergeInfoの内容を取り込む
    /// </summary>
    public class FormTrainSplitMergeEdit : Form
    {
        /// <summary>
        /// Its ID keys every call on tempTrnSplitMergeInfo, and its timetable filters which
        /// stations the combo boxes offer.
        /// </summary>
        private TrainItem trnItem;
        private TrainSplitMergeInfo tempTrnSplitMergeInfo;
        private List<LineInfo> lineInfoList;
        private CultureInfo m_Culture;

        public FormTrainSplitMergeEdit(TrainItem trnItem, TrainSplitMergeInfo trnSplitMergeInfo, TrainInfo trnInfo,
            List<LineInfo> lineInfoList, ExternalFuncLib externalFuncLib)
        {
            InitializeComponent();

            this.trnItem = trnItem;
            this.lineInfoList = lineInfoList;
            // Edits go to this separate instance, filled from the one passed in, rather than to
            // the caller's object.
            this.tempTrnSplitMergeInfo = new TrainSplitMergeInfo();
            this.tempTrnSplitMergeInfo.CopyAllItems(trnSplitMergeInfo);
            m_Culture = System.Globalization.CultureInfo.CurrentCulture;
        }

        /// <summary>
        /// 編集後の分割/併合情報を返す
        /// </summary>
        public TrainSplitMergeInfo GetTempTrainSplitMergeInfo()
        {
            // Returns the working instance itself, not a copy.
            return tempTrnSplitMergeInfo;
        }

        private void IntializeMessageInCurrentLanguage()
        {
            MultiLanguage.MultiLanguageInterface mi = new MultiLanguage.MultiLanguageInterface();

            // The title ends with the train ID so the user can tell which train is being edited.
            this.Text = mi.Get_TrainSplitMergeModificationDialogTitle(m_Culture) + " - " + trnItem.ID;
            SplitMergeLabel.Text = mi.Get_SplitMergeOnSplitMergeSettingDialog(m_Culture);
            StartStationLabel.Text = mi.Get_StartStation(m_Culture);
            EndStationLabel.Text = mi.Get_EndStation(m_Culture);
            AddButton.Text = mi.Get_Add(m_Culture);
            ModifyButton.Text = mi.Get_Modify(m_Culture);
            DeleteButton.Text = mi.Get_Delete(m_Culture);
            CancelButton.Text = mi.Get_Cancel(m_Culture);
        }

        /// <summary>
        /// 付属編成の一覧を更新する
        /// </summary>
        private void UpdateSplitMergeListBox()
        {
            MultiLanguage.MultiLanguageInterface mi = new MultiLanguage.MultiLanguageInterface();
            string strSubCars = mi.Get_SubCars(m_Culture);

            // Clearing the list also clears its selection, which raises the selection handler with
            // -1.
            SplitMergeListBox.Items.Clear();
            // Row i shows item i, so SelectedIndex maps straight to the item index; with two items
            // the rows read SubCars1 and SubCars2, each followed by its start and end stations.
            for (int i = 0; i < tempTrnSplitMergeInfo.GetItemCount(trnItem.ID); i++)
            {
                SplitMergeListBox.Items.Add(strSubCars + (i + 1).ToString() + " : "
                    + tempTrnSplitMergeInfo.GetStartStnName(trnItem.ID, i) + " - "
                    + tempTrnSplitMergeInfo.GetEndStnName(trnItem.ID, i));
            }
        }

        private void FormTrainSplitMergeEdit_Load(object sender, EventArgs e)
        {
            this.IntializeMessageInCurrentLanguage();

            // 時刻のある駅を路線の並び順で選べるようにする
            foreach (LineInfo lnInfo in lineInfoList)
            {
                foreach (string strStnName in lnInfo.GetStationInfo().GetStationNames())
                {
                    // The Contains check stops a station shared by several lines from being listed
                    // twice, and both combo boxes receive the same stations in the same order.
                    if (trnItem.FindThisTimeTableItem(strStnName) && !StartStationComboBox.Items.Contains(strStnName))
                    {
                        StartStationComboBox.Items.Add(strStnName);
                        EndStationComboBox.Items.Add(strStnName);
                    }
                }
            }
            // For stations A, B and C, the start box defaults to A and the end box to C; with no
            // stations, both boxes stay unselected and their Text is empty.
            if (StartStationComboBox.Items.Count > 0)
            {
                StartStationComboBox.SelectedIndex = 0;
                EndStationComboBox.SelectedIndex = EndStationComboBox.Items.Count - 1;
            }

            this.UpdateSplitMergeListBox();
        }

        private void SplitMergeListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            int nID = SplitMergeListBox.SelectedIndex;
            // Returns early on -1, which a list rebuild causes, so the combo boxes keep the user's
            // current choice.
            if (nID == -1)
            {
                return;
            }
            StartStationComboBox.SelectedItem = tempTrnSplitMergeInfo.GetStartStnName(trnItem.ID, nID);
            EndStationComboBox.SelectedItem = tempTrnSplitMergeInfo.GetEndStnName(trnItem.ID, nID);
        }

        private void AddButton_Click(object sender, EventArgs e)
        {
            // In DropDownList style, Text is the selected station name.
            tempTrnSplitMergeInfo.AddNewItem(trnItem.ID, StartStationComboBox.Text, EndStationComboBox.Text);
            this.UpdateSplitMergeListBox();
        }

        private void ModifyButton_Click(object sender, EventArgs e)
        {
            int nID = SplitMergeListBox.SelectedIndex;
            // The list row number is used as the item index, and the rebuild afterwards clears the
            // selection.
            tempTrnSplitMergeInfo.ModifyItem(trnItem.ID, nID, StartStationComboBox.Text, EndStationComboBox.Text);
            this.UpdateSplitMergeListBox();
        }

        private void DeleteButton_Click(object sender, EventArgs e)
        {
            int nID = SplitMergeListBox.SelectedIndex;
            // Removing an item shifts the later items up, and the rebuild renumbers the rows to
            // match.
            tempTrnSplitMergeInfo.RemoveAt(trnItem.ID, nID);
            this.UpdateSplitMergeListBox();
        }

        #region Component Designer generated code
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label SplitMergeLabel;
        private System.Windows.Forms.ListBox SplitMergeListBox;
        private System.Windows.Forms.Label StartStationLabel;
        private System.Windows.Forms.ComboBox StartStationComboBox;
        private System.Windows.Forms.Label EndStationLabel;
        private System.Windows.Forms.ComboBox EndStationComboBox;
        private System.Windows.Forms.Button AddButton;
        private System.Windows.Forms.Button ModifyButton;
        private System.Windows.Forms.Button DeleteButton;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.Button CancelButton;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SplitMergeLabel = new System.Windows.Forms.Label();
            this.SplitMergeListBox = new System.Windows.Forms.ListBox();
            this.StartStationLabel = new System.Windows.Forms.Label();
            this.StartStationComboBox = new System.Windows.Forms.ComboBox();
            this.EndStationLabel = new System.Windows.Forms.Label();
            this.EndStationComboBox = new System.Windows.Forms.ComboBox();
            this.AddButton = new System.Windows.Forms.Button();
            this.ModifyButton = new System.Windows.Forms.Button();
            this.DeleteButton = new System.Windows.Forms.Button();
            this.OKButton = new System.Windows.Forms.Button();
            this.CancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // SplitMergeLabel
            // 
            this.SplitMergeLabel.AutoSize = true;
            this.SplitMergeLabel.Location = new System.Drawing.Point(12, 12);
            this.SplitMergeLabel.Name = "SplitMergeLabel";
            this.SplitMergeLabel.Text = "分割 / 併合情報";
            // 
            // SplitMergeListBox
            // 
            this.SplitMergeListBox.ItemHeight = 12;
            this.SplitMergeListBox.Location = new System.Drawing.Point(12, 30);
            this.SplitMergeListBox.Name = "SplitMergeListBox";
            this.SplitMergeListBox.Size = new System.Drawing.Size(260, 112);
            this.SplitMergeListBox.TabIndex = 0;
            this.SplitMergeListBox.SelectedIndexChanged += new System.EventHandler(this.SplitMergeListBox_SelectedIndexChanged);
            // 
            // StartStationLabel
            // 
            this.StartStationLabel.AutoSize = true;
            this.StartStationLabel.Location = new System.Drawing.Point(12, 156);
            this.StartStationLabel.Name = "StartStationLabel";
            this.StartStationLabel.Text = "開始駅";
            // 
            // StartStationComboBox
            // 
            this.StartStationComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.StartStationComboBox.Location = new System.Drawing.Point(80, 153);
            this.StartStationComboBox.Name = "StartStationComboBox";
            this.StartStationComboBox.Size = new System.Drawing.Size(121, 20);
            this.StartStationComboBox.TabIndex = 1;
            // 
            // EndStationLabel
            // 
            this.EndStationLabel.AutoSize = true;
            this.EndStationLabel.Location = new System.Drawing.Point(12, 186);
            this.EndStationLabel.Name = "EndStationLabel";
            this.EndStationLabel.Text = "終了駅";
            // 
            // EndStationComboBox
            // 
            this.EndStationComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.EndStationComboBox.Location = new System.Drawing.Point(80, 183);
            this.EndStationComboBox.Name = "EndStationComboBox";
            this.EndStationComboBox.Size = new System.Drawing.Size(121, 20);
            this.EndStationComboBox.TabIndex = 2;
            // 
            // AddButton
            // 
            this.AddButton.Location = new System.Drawing.Point(290, 30);
            this.AddButton.Name = "AddButton";
            this.AddButton.Size = new System.Drawing.Size(75, 23);
            this.AddButton.TabIndex = 3;
            this.AddButton.Text = "追加";
            this.AddButton.UseVisualStyleBackColor = true;
            this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
            // 
            // ModifyButton
            // 
            this.ModifyButton.Location = new System.Drawing.Point(290, 60);
            this.ModifyButton.Name = "ModifyButton";
            this.ModifyButton.Size = new System.Drawing.Size(75, 23);
            this.ModifyButton.TabIndex = 4;
            this.ModifyButton.Text = "変更";
            this.ModifyButton.UseVisualStyleBackColor = true;
            this.ModifyButton.Click += new System.EventHandler(this.ModifyButton_Click);
            // 
            // DeleteButton
            // 
            this.DeleteButton.Location = new System.Drawing.Point(290, 90);
            this.DeleteButton.Name = "DeleteButton";
            this.DeleteButton.Size = new System.Drawing.Size(75, 23);
            this.DeleteButton.TabIndex = 5;
            this.DeleteButton.Text = "削除";
            this.DeleteButton.UseVisualStyleBackColor = true;
            this.DeleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
            // 
            // OKButton
            // 
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.Location = new System.Drawing.Point(290, 151);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 6;
            this.OKButton.Text = "OK";
            this.OKButton.UseVisualStyleBackColor = true;
            // 
            // CancelButton
            // 
            this.CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelButton.Location = new System.Drawing.Point(290, 181);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(75, 23);
            this.CancelButton.TabIndex = 7;
            this.CancelButton.Text = "キャンセル";
            this.CancelButton.UseVisualStyleBackColor = true;
            // 
            // FormTrainSplitMergeEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(380, 220);
            this.Controls.Add(this.SplitMergeLabel);
            this.Controls.Add(this.SplitMergeListBox);
            this.Controls.Add(this.StartStationLabel);
            this.Controls.Add(this.StartStationComboBox);
            this.Controls.Add(this.EndStationLabel);
            this.Controls.Add(this.EndStationComboBox);
            this.Controls.Add(this.AddButton);
            this.Controls.Add(this.ModifyButton);
            this.Controls.Add(this.DeleteButton);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.CancelButton);
            this.Name = "FormTrainSplitMergeEdit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "情報の編集";
            this.Load += new System.EventHandler(this.FormTrainSplitMergeEdit_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
