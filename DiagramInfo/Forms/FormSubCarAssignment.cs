/*
 * Lets the user choose which consist of each of two trains a car assignment link joins: the basic
 * consist or one of the sub consists. Load fills one list per train, with row 0 for the basic
 * consist and row i+1 for sub consist i. Each row is tagged with the car assignment number it
 * already belongs to, if any. The OK handler subtracts one from each selected row, giving -1 for
 * the basic consist or the zero-based sub consist index.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using FunctionLib;

namespace DiagramInfo
{
    /// <summary>
    /// 車両運用でつなぐ二本の列車について、それぞれどの編成（基本編成・付属編成）をつなぐかを指定するダイアログ
    /// 選ばれた編成は、基本編成なら-1、付属編成なら付属編成の番号（0始まり）で返す
    /// </summary>
    public class FormSubCarAssignment : Form
    {
        /// <summary>
        /// These public results are read by the caller. They start at -1, so a cancelled dialog
        /// reads the same as a basic consist choice, and only the DialogResult tells the two apart.
        /// </summary>
        public int nSelectedCarIndex1;
        public int nSelectedCarIndex2;

        private TrainItem trnItem1;
        private TrainItem trnItem2;
        private CarManagementInfo carmgmtinfo;
        private TrainSplitMergeInfo trnSplitMergeInfo;
        private CultureInfo m_Culture;

        public FormSubCarAssignment(TrainItem trnItem1, TrainItem trnItem2, CarManagementInfo carmgmtinfo, TrainSplitMergeInfo trnSplitMergeInfo)
        {
            InitializeComponent();

            this.trnItem1 = trnItem1;
            this.trnItem2 = trnItem2;
            this.carmgmtinfo = carmgmtinfo;
            this.trnSplitMergeInfo = trnSplitMergeInfo;
            this.nSelectedCarIndex1 = -1;
            this.nSelectedCarIndex2 = -1;
            m_Culture = System.Globalization.CultureInfo.CurrentCulture;
        }

        /// <summary>
        /// 列車の編成を一覧に入れる（先頭が基本編成、以下付属編成）
        /// </summary>
        private void InitializeCarsListBox(ListBox listBox, TrainItem trnItem)
        {
            MultiLanguage.MultiLanguageInterface mi = new MultiLanguage.MultiLanguageInterface();
            // The sub consist key differs for the ja-JP culture. It is appended to the train ID
            // together with a 1-based number to form the ID looked up in the car management data.
            string strKey = (m_Culture.Name == "ja-JP") ? FixedValues.SUBCARS_KEY_STRING_J : FixedValues.SUBCARS_KEY_STRING;

            listBox.Items.Add(mi.Get_BasicCars(m_Culture) + GetConnectedCarManagementString(trnItem.ID));
            for (int i = 0; i < trnSplitMergeInfo.GetItemCount(trnItem.ID); i++)
            {
                // Displayed numbers are 1-based. For train A with two sub consists, the rows read
                // basic, sub 1 and sub 2, and sub 1 is looked up as A plus the key plus "1".
                listBox.Items.Add(mi.Get_SubCars(m_Culture) + (i + 1).ToString()
                    + " (" + trnSplitMergeInfo.GetStartStnName(trnItem.ID, i) + " - " + trnSplitMergeInfo.GetEndStnName(trnItem.ID, i) + ")"
                    + GetConnectedCarManagementString(trnItem.ID + strKey + (i + 1).ToString()));
            }
            // Preselecting the basic row means OK with no user choice yields -1 rather than -2.
            listBox.SelectedIndex = 0;
        }

        /// <summary>
        /// 編成がすでに入っている車両運用の番号を表示用に返す
        /// </summary>
        private string GetConnectedCarManagementString(string strCarsTrnID)
        {
            CarManagementItem item = carmgmtinfo.FindCarManagementItem(strCarsTrnID);
            // An unassigned consist gets no suffix, so its row shows only its label.
            if (item == null)
            {
                return "";
            }
            MultiLanguage.MultiLanguageInterface mi = new MultiLanguage.MultiLanguageInterface();
            return " [" + mi.Get_ConnectedCarManagement(m_Culture) + " : " + item.CarMgmtNumber + "]";
        }

        private void FormSubCarAssignment_Load(object sender, EventArgs e)
        {
            MultiLanguage.MultiLanguageInterface mi = new MultiLanguage.MultiLanguageInterface();
            this.Text = mi.Get_SubCarAssignmentDialogTitle(m_Culture);
            CancelButton.Text = mi.Get_Cancel(m_Culture);
            Train1Label.Text = trnItem1.ID;
            Train2Label.Text = trnItem2.ID;

            this.InitializeCarsListBox(Cars1ListBox, trnItem1);
            this.InitializeCarsListBox(Cars2ListBox, trnItem2);
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            // Example: picking the third row (sub 2) gives 1.
            this.nSelectedCarIndex1 = Cars1ListBox.SelectedIndex - 1;
            this.nSelectedCarIndex2 = Cars2ListBox.SelectedIndex - 1;
        }

        #region Component Designer generated code
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label Train1Label;
        private System.Windows.Forms.ListBox Cars1ListBox;
        private System.Windows.Forms.Label Train2Label;
        private System.Windows.Forms.ListBox Cars2ListBox;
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
            this.Train1Label = new System.Windows.Forms.Label();
            this.Cars1ListBox = new System.Windows.Forms.ListBox();
            this.Train2Label = new System.Windows.Forms.Label();
            this.Cars2ListBox = new System.Windows.Forms.ListBox();
            this.OKButton = new System.Windows.Forms.Button();
            this.CancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // Train1Label
            // 
            this.Train1Label.AutoSize = true;
            this.Train1Label.Location = new System.Drawing.Point(12, 12);
            this.Train1Label.Name = "Train1Label";
            // 
            // Cars1ListBox
            // 
            this.Cars1ListBox.ItemHeight = 12;
            this.Cars1ListBox.Location = new System.Drawing.Point(12, 30);
            this.Cars1ListBox.Name = "Cars1ListBox";
            this.Cars1ListBox.Size = new System.Drawing.Size(230, 100);
            this.Cars1ListBox.TabIndex = 0;
            // 
            // Train2Label
            // 
            this.Train2Label.AutoSize = true;
            this.Train2Label.Location = new System.Drawing.Point(252, 12);
            this.Train2Label.Name = "Train2Label";
            // 
            // Cars2ListBox
            // 
            this.Cars2ListBox.ItemHeight = 12;
            this.Cars2ListBox.Location = new System.Drawing.Point(252, 30);
            this.Cars2ListBox.Name = "Cars2ListBox";
            this.Cars2ListBox.Size = new System.Drawing.Size(230, 100);
            this.Cars2ListBox.TabIndex = 1;
            // 
            // OKButton
            // 
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.Location = new System.Drawing.Point(326, 140);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 2;
            this.OKButton.Text = "OK";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // CancelButton
            // 
            this.CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelButton.Location = new System.Drawing.Point(407, 140);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(75, 23);
            this.CancelButton.TabIndex = 3;
            this.CancelButton.Text = "キャンセル";
            this.CancelButton.UseVisualStyleBackColor = true;
            // 
            // FormSubCarAssignment
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(494, 175);
            this.Controls.Add(this.Train1Label);
            this.Controls.Add(this.Cars1ListBox);
            this.Controls.Add(this.Train2Label);
            this.Controls.Add(this.Cars2ListBox);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.CancelButton);
            this.Name = "FormSubCarAssignment";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "編成指定";
            this.Load += new System.EventHandler(this.FormSubCarAssignment_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
