/*
 * Shows a read-only grid of every train's split and merge sections. Load adds the five columns
 * with localized headers and then fills rows, first for down trains and then for up trains. Each
 * row holds the train ID, the direction label, the 1-based sub-car number, and the start and end
 * stations. A train with no sections adds no rows.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

namespace DiagramInfo
{
    /// <summary>
    /// 全列車の分割/併合情報（付属編成ごとの連結区間）を一覧表示するダイアログ
    /// </summary>
    public class FormViewTrainSplitMerge : Form
    {
        /// <summary>
        /// Only read here, to fill the grid.
        /// </summary>
        private TrainSplitMergeInfo trnSplitMergeInfo;
        private TrainInfo trnInfo;
        private CultureInfo m_Culture;

        public FormViewTrainSplitMerge(TrainSplitMergeInfo trnSplitMergeInfo, TrainInfo trnInfo)
        {
            InitializeComponent();

            this.trnSplitMergeInfo = trnSplitMergeInfo;
            this.trnInfo = trnInfo;
            m_Culture = System.Globalization.CultureInfo.CurrentCulture;
        }

        /// <summary>
        /// 一方向の列車の分割/併合情報を表に加える
        /// </summary>
        private void AddRowsForTheseTrains(bool bIsDown, string strDirection)
        {
            // bIsDown chooses which direction's trains are listed, and strDirection is the text
            // placed in the Direction column of each row.
            foreach (TrainItem item in trnInfo.GetTrains(bIsDown))
            {
                for (int i = 0; i < trnSplitMergeInfo.GetItemCount(item.ID); i++)
                {
                    // The values follow the column order set in Load; a train with two sections
                    // gives rows numbered 1 and 2.
                    dataGridView1.Rows.Add(item.ID, strDirection, (i + 1).ToString(),
                        trnSplitMergeInfo.GetStartStnName(item.ID, i), trnSplitMergeInfo.GetEndStnName(item.ID, i));
                }
            }
        }

        private void FormViewTrainSplitMerge_Load(object sender, EventArgs e)
        {
            MultiLanguage.MultiLanguageInterface mi = new MultiLanguage.MultiLanguageInterface();
            this.Text = mi.Get_ViewTrainSplitMergeDialogTitle(m_Culture);
            CloseButton.Text = mi.Get_Close(m_Culture);
            // Columns are added in the same order as the row values passed to Rows.Add, so they
            // must change together.
            dataGridView1.Columns.Add("TrainID", mi.Get_TrainID(m_Culture));
            dataGridView1.Columns.Add("Direction", mi.Get_Down(m_Culture) + "/" + mi.Get_Up(m_Culture));
            dataGridView1.Columns.Add("SubCars", mi.Get_SubCars(m_Culture));
            dataGridView1.Columns.Add("StartStation", mi.Get_StartStation(m_Culture));
            dataGridView1.Columns.Add("EndStation", mi.Get_EndStation(m_Culture));

            this.AddRowsForTheseTrains(true, mi.Get_Down(m_Culture));
            this.AddRowsForTheseTrains(false, mi.Get_Up(m_Culture));
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region Component Designer generated code
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Button CloseButton;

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
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.CloseButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.Location = new System.Drawing.Point(12, 12);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.Size = new System.Drawing.Size(520, 260);
            this.dataGridView1.TabIndex = 0;
            // 
            // CloseButton
            // 
            this.CloseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CloseButton.Location = new System.Drawing.Point(457, 282);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(75, 23);
            this.CloseButton.TabIndex = 1;
            this.CloseButton.Text = "閉じる";
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // FormViewTrainSplitMerge
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(544, 317);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.CloseButton);
            this.Name = "FormViewTrainSplitMerge";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "分割併合状況";
            this.Load += new System.EventHandler(this.FormViewTrainSplitMerge_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
