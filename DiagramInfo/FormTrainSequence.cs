/*
 * Shows the trains of one direction as grid columns, lets the user reorder them, and writes the
 * new order back on OK. The constructor copies the train IDs into orgtrainids, which holds the
 * working order, and indexes each TrainItem by ID in trainsdic. UpdateGridView redraws the grid
 * from that order. A move takes two steps: MoveButton_Click records the selected columns and
 * disables the button, then the next cell click re-enables it, calls ChangeSequence with the
 * clicked column as the target, and redraws. OKButton_Click refills the list returned by
 * TrainInfo.GetTrains in orgtrainids order, and Cancel leaves that list alone.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Globalization;

using MultiLanguage;

namespace DiagramInfo
{
    public class FormTrainSequence : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button MoveButton;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Button CancelButton;
        private System.Windows.Forms.Button OKButton;

        /// <summary>
        /// Direction flag. It is passed to GetTrains and decides whether a train's start station is
        /// drawn in the top rows (0–1) or the bottom rows (3–4).
        /// </summary>
        private bool                        bisdown;
        private List<LineInfo>              lineInfoList = null;
        private TrainInfo                   trnInfo;    // 列車情報
        /// <summary>
        /// Working order of train IDs. Entry i is shown in grid column i + 1, because column 0
        /// holds the row labels.
        /// </summary>
        private List<String>                orgtrainids = null;
        /// <summary>
        /// Maps each ID to its TrainItem so that reordering only moves strings. Dictionary.Add
        /// throws on a repeated key, so GetTrains must return unique IDs.
        /// </summary>
        private Dictionary<string, TrainItem>   trainsdic = null;
        /// <summary>
        /// Zero-based positions into orgtrainids, ascending and without repeats. GetSelectedTrains
        /// fills it and ChangeSequence reads it.
        /// </summary>
        private List<int>                   selectedtrainindexes = null;
        /// <summary>
        /// Captured once in the constructor. Both localization methods read this value, not the
        /// culture current at the time they run.
        /// </summary>
        private System.Globalization.CultureInfo m_Culture;     // アセンブリの開始時のカルチャー

        public FormTrainSequence()
        {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();
        }

        public FormTrainSequence(bool bisdown, List<LineInfo> lineInfoList, TrainInfo trnInfo)
        {
            InitializeComponent();

            this.bisdown = bisdown;
            this.lineInfoList = lineInfoList;
            this.trnInfo = trnInfo;

            orgtrainids = new List<string>();
            trainsdic = new Dictionary<string, TrainItem>();
            // The snapshot keeps GetTrains' order. Nothing changes in trnInfo until
            // OKButton_Click.
            foreach (TrainItem item in this.trnInfo.GetTrains(bisdown)) {
                orgtrainids.Add(item.ID);
                trainsdic.Add(item.ID, item);
            }

            selectedtrainindexes = new List<int>();

            //　アセンブリの開始時のカルチャーを取得する
            m_Culture = System.Globalization.CultureInfo.CurrentCulture;
        }

        /// <summary>
        /// Localizes the title and the Move and Cancel captions. The OK button keeps its designer
        /// text.
        /// </summary>
        private void IntializeMessageInCurrentLanguage()
        {
            MultiLanguageInterface multiLanguageInterface = new MultiLanguageInterface();
            String strDialogTitle = multiLanguageInterface.Get_TrainSequenceDialogTitle(m_Culture);
            String strMoveButtonName = multiLanguageInterface.Get_Move(m_Culture);
            String strCancelButtonName = multiLanguageInterface.Get_Cancel(m_Culture);

            this.Text = strDialogTitle;
            MoveButton.Text = strMoveButtonName;
            CancelButton.Text = strCancelButtonName;
        }

        /// <summary>
        /// Overwrites the column-0 labels of rows 0, 1, 3 and 4, leaving row 2 as a blank
        /// separator. The rows must already exist, so this runs after UpdateGridView.
        /// </summary>
        private void IntializeDataGridViewInCurrentLanguage()
        {
            MultiLanguageInterface multiLanguageInterface = new MultiLanguageInterface();
            String strStartStnName = multiLanguageInterface.Get_StartStationOnTrainSequenceDialog(m_Culture);
            String strTimeName = multiLanguageInterface.Get_Time(m_Culture);
            String strEndStnName = multiLanguageInterface.Get_EndStationOnTrainSequenceDialog(m_Culture);

            dataGridView1[0, 0].Value = strStartStnName;
            dataGridView1[0, 1].Value = strTimeName;

            dataGridView1[0, 3].Value = strTimeName;
            dataGridView1[0, 4].Value = strEndStnName;
        }

        /// <summary>
        /// Rebuilds all columns and rows from orgtrainids, then makes column nSelectedTrainID + 1
        /// current. The labels written here are fixed Japanese text. Load replaces them with
        /// localized text only after the first build.
        /// </summary>
        private void UpdateGridView(int nSelectedTrainID)
        {
            dataGridView1.Rows.Clear();
            // Setting ColumnCount to 1 drops every train column, so the loop below can re-add them
            // in the current order without clashing names.
            dataGridView1.ColumnCount = 1;

            //　列の追加
            for ( int nTrainID = 0; nTrainID < orgtrainids.Count; nTrainID++)
            {
                String strTrainName = trainsdic[orgtrainids[nTrainID]].GetCombinedTrainName();
                dataGridView1.Columns.Add(orgtrainids[nTrainID], strTrainName);
                // The code addresses rows by fixed positions 0–4, so header-click sorting, which
                // would reorder rows, is turned off.
                dataGridView1.Columns[orgtrainids[nTrainID]].SortMode = DataGridViewColumnSortMode.NotSortable;
            }

            //　行の追加
            Object[] objs = { "始発駅" };
            dataGridView1.Rows.Add(objs);
            objs[0] = "時刻";
            dataGridView1.Rows.Add(objs);
            objs[0] = "";
            dataGridView1.Rows.Add(objs);
            objs[0] = "時刻";
            dataGridView1.Rows.Add(objs);
            objs[0] = "到着駅";
            dataGridView1.Rows.Add(objs);

            for ( int nTrainID = 0; nTrainID < orgtrainids.Count; nTrainID++)
            {
                TrainItem trainItem = trainsdic[orgtrainids[nTrainID]];
                string orgstartstnname = trainItem.GetStartStopStationsInfo().StartStnName;
                // Both lookups pass true to GetTime. "t" formats the time with the current
                // culture's short time pattern.
                DateTime time0 = trainItem.GetTime(true, orgstartstnname);
                // A down train starts at the top (rows 0/1) and ends at the bottom (rows 3/4). An
                // up train is drawn the other way round, so station order reads the same in both
                // directions.
                if (bisdown)
                {
                    dataGridView1.Rows[0].Cells[nTrainID + 1].Value = orgstartstnname;
                    dataGridView1.Rows[1].Cells[nTrainID + 1].Value = time0.ToString("t");
                }
                else
                {
                    dataGridView1.Rows[4].Cells[nTrainID + 1].Value = orgstartstnname;
                    dataGridView1.Rows[3].Cells[nTrainID + 1].Value = time0.ToString("t");
                }

                string orgendstnname = trainItem.GetStartStopStationsInfo().EndStnName;
                DateTime time1 = trainItem.GetTime(true, orgendstnname);
                if (bisdown)
                {
                    dataGridView1.Rows[4].Cells[nTrainID + 1].Value = orgendstnname;
                    dataGridView1.Rows[3].Cells[nTrainID + 1].Value = time1.ToString("t");
                }
                else
                {
                    dataGridView1.Rows[0].Cells[nTrainID + 1].Value = orgendstnname;
                    dataGridView1.Rows[1].Cells[nTrainID + 1].Value = time1.ToString("t");
                }
            }

            // A negative index or one past the last train leaves the current cell wherever the
            // grid put it.
            if (nSelectedTrainID >= 0 && nSelectedTrainID + 1 < dataGridView1.ColumnCount)
            {
                dataGridView1.CurrentCell = dataGridView1.Rows[0].Cells[nSelectedTrainID + 1];
            }
        }

        /// <summary>
        /// Turns the selected cells into distinct, ascending train positions. Column 0 is dropped,
        /// and each column index is lowered by one.
        /// </summary>
        private void GetSelectedTrains()
        {
            selectedtrainindexes.Clear();

            List<int> tmpindexes = new List<int>();
            for ( int nIndex = 0; nIndex < dataGridView1.SelectedCells.Count; nIndex++)
            {
                if (!tmpindexes.Contains(dataGridView1.SelectedCells[nIndex].ColumnIndex))
                {
                    tmpindexes.Add(dataGridView1.SelectedCells[nIndex].ColumnIndex);
                }
            }
            tmpindexes.Sort();

            foreach (int index in tmpindexes)
            {
                if ( index >= 1)
                {
                    selectedtrainindexes.Add(index - 1);
                }
            }
        }

        /// <summary>
        /// Moves the recorded trains as a block next to the current cell's train. It returns that
        /// train's new position, or -1 if nothing was recorded or the target lies inside the
        /// selected range. For example, in [A,B,C,D,E] with B and C recorded, clicking D gives
        /// [A,B,C,D,E], clicking E gives [A,D,E,B,C], and with D and E recorded, clicking B gives
        /// [A,D,E,B,C].
        /// </summary>
        private int ChangeSequence()
        {
            if (selectedtrainindexes.Count == 0) return -1;

            int nCurSelectedTrainID = 0;
            // A click on the label column targets the first train.
            if (dataGridView1.CurrentCell.ColumnIndex != 0)
            {
                nCurSelectedTrainID = dataGridView1.CurrentCell.ColumnIndex - 1;
            }

            bool bFromUp = false;
            if (nCurSelectedTrainID < selectedtrainindexes[0])
            {
                bFromUp = true;
            }
            else if (nCurSelectedTrainID > selectedtrainindexes[selectedtrainindexes.Count - 1])
            {
                bFromUp = false;
            }
            else
            {
                return -1;
            }

            List<string> tmpselectedtrains = new List<string>();
            foreach (int index in selectedtrainindexes)
            {
                tmpselectedtrains.Add(orgtrainids[index]);
            }

            // Removing from the highest position down keeps the lower positions in
            // selectedtrainindexes valid.
            for (int nIndex = selectedtrainindexes.Count - 1; nIndex >= 0; nIndex--)
            {
                orgtrainids.RemoveAt(selectedtrainindexes[nIndex]);
            }
            if (!bFromUp)
            {
                // The removed trains all sat before the target, so its position shifts down by
                // their count.
                nCurSelectedTrainID -= selectedtrainindexes.Count;
            }

            // If the target is now the last train or beyond, the block is appended. Otherwise each
            // name is inserted in turn, starting at the target's position, so the block keeps its
            // order.
            if (nCurSelectedTrainID < orgtrainids.Count - 1)
            {
                for (int nIndex = 0; nIndex < tmpselectedtrains.Count; nIndex++)
                {
                    string strName = tmpselectedtrains[nIndex];
                    orgtrainids.Insert(nCurSelectedTrainID + nIndex, strName);
                }
            }
            else
            {
                foreach (string strName in tmpselectedtrains)
                {
                    orgtrainids.Add(strName);
                }
            }

            return nCurSelectedTrainID;
        }

        /// <summary>
        /// Builds the grid with the first train current, then relabels column 0 in the captured
        /// culture.
        /// </summary>
        private void FormTrainSequence_Load(object sender, System.EventArgs e)
        {
            IntializeMessageInCurrentLanguage();

            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

            this.UpdateGridView(0);

            //　カルチャーが変更されているかもしれないので、データグリッドビューの初期化をここでも行う
            IntializeDataGridViewInCurrentLanguage();

            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// The click only triggers a move while MoveButton is disabled, which means just after a
        /// Move. Re-enabling it first means a second click does nothing until Move is pressed
        /// again.
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (this.MoveButton.Enabled == false)
            {
                this.MoveButton.Enabled = true;

                int nCurSelectedTrainID = ChangeSequence();
                if (nCurSelectedTrainID != -1)
                {
                    System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

                    this.UpdateGridView(nCurSelectedTrainID);

                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Disabling the button arms the next grid click as the move target.
        /// </summary>
        private void MoveButton_Click(object sender, EventArgs e)
        {
            this.MoveButton.Enabled = false;

            this.GetSelectedTrains();
        }

        /// <summary>
        /// Empties the list GetTrains returns and refills it with the same TrainItem objects in the
        /// edited order. The button's DialogResult then closes the dialog.
        /// </summary>
        private void OKButton_Click(object sender, EventArgs e)
        {
            List<TrainItem>   trains;

            if (bisdown) {
                trains = this.trnInfo.GetTrains(true);
            } else {
                trains = this.trnInfo.GetTrains(false);
            }
            trains.Clear();

            foreach (string id in this.orgtrainids) {
                TrainItem trainItem = this.trainsdic[id];
                trains.Add(trainItem);
            }
        }

        #region Windows フォーム デザイナで生成されたコード 

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer container is released only on explicit disposal.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormTrainSequence));
            this.MoveButton = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.CancelButton = new System.Windows.Forms.Button();
            this.OKButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // MoveButton
            // 
            this.MoveButton.Location = new System.Drawing.Point(730, 39);
            this.MoveButton.Name = "MoveButton";
            this.MoveButton.Size = new System.Drawing.Size(75, 23);
            this.MoveButton.TabIndex = 7;
            this.MoveButton.Text = "移動";
            this.MoveButton.UseVisualStyleBackColor = true;
            this.MoveButton.Click += new System.EventHandler(this.MoveButton_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(21, 22);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowTemplate.Height = 21;
            this.dataGridView1.Size = new System.Drawing.Size(685, 280);
            this.dataGridView1.TabIndex = 6;
            this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            // 
            // CancelButton
            // 
            this.CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelButton.Location = new System.Drawing.Point(836, 83);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(75, 23);
            this.CancelButton.TabIndex = 5;
            this.CancelButton.Text = "キャンセル";
            this.CancelButton.UseVisualStyleBackColor = true;
            // 
            // OKButton
            // 
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.Location = new System.Drawing.Point(836, 39);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 4;
            this.OKButton.Text = "OK";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // FormTrainSequence
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(932, 324);
            this.Controls.Add(this.MoveButton);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.CancelButton);
            this.Controls.Add(this.OKButton);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormTrainSequence";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "列車順序の編集";
            this.Load += new System.EventHandler(this.FormTrainSequence_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
