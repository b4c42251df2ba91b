/*
 * Provides a dialog for editing a list of lines: naming, adding and deleting lines and choosing
 * each line's start and end connected station. The constructor builds its own LineInfo objects
 * from the list it is given, and every edit goes to those objects. On load, the labels are set
 * from MultiLanguageInterface for the current culture, and the combo boxes are filled from the
 * working list. After the dialog closes, the caller reads the result through ResultCount and
 * GetLineInfo. The line at index 0 is special: its station boxes and the delete button are
 * disabled while it is selected, and the station names offered for every line come from it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

namespace DiagramInfo
{
    public class FormLines : Form
    {
        /// <summary>
        /// Working copy edited by the dialog; once the data constructor has run, its index matches
        /// LineComboBox's item index.
        /// </summary>
        private List<LineInfo> modLineInfoList;
        /// <summary>
        /// Culture passed to every MultiLanguageInterface lookup; the data constructor takes it
        /// from CurrentCulture.
        /// </summary>
        private CultureInfo m_Culture;

        /// <summary>
        /// Only builds the controls; modLineInfoList and m_Culture stay null.
        /// </summary>
        public FormLines()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each entry gets a new LineInfo filled by CopyAllItems, so renaming or reassigning
        /// stations changes these objects rather than the entries of infoList.
        /// </summary>
        public FormLines(List<LineInfo> infoList)
        {
            InitializeComponent();

            modLineInfoList = new List<LineInfo>();
            for (int i = 0; i < infoList.Count; i++)
            {
                LineInfo new_info = new LineInfo();
                new_info.CopyAllItems(infoList[i]);
                modLineInfoList.Add(new_info);
            }

            m_Culture = System.Globalization.CultureInfo.CurrentCulture;
        }

        private void IntializeMessageInCurrentLanguage()
        {
            MultiLanguage.MultiLanguageInterface mi = new MultiLanguage.MultiLanguageInterface();
            string lineselectiondialogtitle = mi.Get_LineSettingDialogTitle(m_Culture);
            string lineselectiontitle = mi.Get_LineSelectionTitle(m_Culture);
            string beginningconectedstation = mi.Get_BeginningConectedStationTitle(m_Culture);
            string endconectedstation = mi.Get_EndConectedStationTitle(m_Culture);
            string addsublinetitle = mi.Get_AddSubLineTitle(m_Culture);
            string deletesublinetitle = mi.Get_DeleteSubLineTitle(m_Culture);
            string changenametitle = mi.Get_ChangeName(m_Culture);
            string canceltitle = mi.Get_Cancel(m_Culture);

            this.Text = lineselectiondialogtitle;
            LineLabel.Text = lineselectiontitle;
            BeginningConnectedStationLabel.Text = beginningconectedstation;
            EndConnectedStationLabel.Text = endconectedstation;
            AddButton.Text = addsublinetitle;
            DeleteButton.Text = deletesublinetitle;
            ChangeNameButton.Text = changenametitle;
            CancelButton.Text = canceltitle;
        }

        /// <summary>
        /// Rebuilds all three combo boxes from modLineInfoList and needs the list to hold at least
        /// one line. Clearing LineComboBox can raise SelectedIndexChanged with index -1, which the
        /// handler survives because GetLineInfo(-1) returns null.
        /// </summary>
        private void InitializeControls()
        {
            LineComboBox.Items.Clear();
            for (int i = 0; i < this.modLineInfoList.Count; i++)
            {
                LineComboBox.Items.Add(this.modLineInfoList[i].Name);
            }

            StartStationComboBox.Items.Clear();
            EndStationComboBox.Items.Clear();
            // A leading blank entry lets a line have no connected station; real names start at
            // index 1.
            StartStationComboBox.Items.Add("");
            EndStationComboBox.Items.Add("");

            // Station names always come from the first line, whichever line is selected.
            List<string> lststrStationNames = this.modLineInfoList[0].GetStationInfo().GetStationNames();

            for (int i = 0; i < lststrStationNames.Count; i++)
            {
                StartStationComboBox.Items.Add(lststrStationNames[i]);
                EndStationComboBox.Items.Add(lststrStationNames[i]);
            }
        }

        /// <summary>
        /// Shows the stored start and end stations of line nID; a name that is not among the items
        /// is shown as blank.
        /// </summary>
        private void UpdateStartEndStation(int nID)
        {
            LineInfo info = this.GetLineInfo(nID);
            if (info == null)
            {
                return;
            }

            if (this.StartStationComboBox.Items.Contains(info.StartStnName))
            {
                this.StartStationComboBox.Text = info.StartStnName;
            }
            else
            {
                this.StartStationComboBox.Text = "";
            }

            if (this.EndStationComboBox.Items.Contains(info.EndStnName))
            {
                this.EndStationComboBox.Text = info.EndStnName;
            }
            else
            {
                this.EndStationComboBox.Text = "";
            }
        }

        /// <summary>
        /// Shows an error box and returns false for an empty name or for one already in
        /// LineComboBox. The check is an exact string comparison against every item, so it includes
        /// the selected line's own current name.
        /// </summary>
        private bool IsLineNameValid(string strName)
        {
            bool bValid = true;
            MultiLanguage.MultiLanguageInterface mi = new MultiLanguage.MultiLanguageInterface();
            string nullstringmessage = mi.Get_NullLineNameErrorMessage(m_Culture);
            string errortitle = mi.Get_Error(m_Culture);
            string duplicatedstring = mi.Get_DuplicatedLineNameErrorMessage(m_Culture);

            if (strName == "")
            {
                MessageBox.Show(nullstringmessage, errortitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                bValid = false;
            }
            else
            {
                for (int i = 0; i < this.LineComboBox.Items.Count; i++)
                {
                    if (this.LineComboBox.Items[i].ToString() == strName)
                    {
                        MessageBox.Show(duplicatedstring, errortitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        bValid = false;
                    }
                }
            }

            return bValid;
        }

        /// <summary>
        /// The new line has only a name set. Selecting the last index raises SelectedIndexChanged,
        /// and that index is at least 1, so the station boxes and delete button become enabled.
        /// </summary>
        private void AddNewLine(string strNewName)
        {
            LineInfo new_info = new LineInfo();
            new_info.Name = strNewName;

            this.modLineInfoList.Add(new_info);
            this.InitializeControls();
            this.LineComboBox.SelectedIndex = this.modLineInfoList.Count - 1;
        }

        /// <summary>
        /// The combo is rebuilt before reselecting nID, because InitializeControls clears the
        /// selection.
        /// </summary>
        private void ModifyLineName(int nID, string strName)
        {
            if (nID >= 0 && nID < this.modLineInfoList.Count)
            {
                this.modLineInfoList[nID].Name = strName;
            }

            this.InitializeControls();
            this.LineComboBox.SelectedIndex = nID;
        }

        /// <summary>
        /// Removes the selected line and falls back to index 0. The first line cannot be removed
        /// this way because the delete button is disabled while it is selected.
        /// </summary>
        private void DeleteSelectedLine()
        {
            int nSelectedID = this.LineComboBox.SelectedIndex;

            this.modLineInfoList.RemoveAt(nSelectedID);
            this.InitializeControls();
            this.LineComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Copies the text of the chosen item into the selected line's start or end station. No
        /// selection (-1) stores an empty string, just as the blank entry does.
        /// </summary>
        private void ModifyStationName(bool bStart)
        {
            int nID = this.LineComboBox.SelectedIndex;
            LineInfo info = this.GetLineInfo(nID);
            if (info == null)
            {
                return;
            }

            string strStationName = "";
            if (bStart == true)
            {
                if (this.StartStationComboBox.SelectedIndex != -1)
                {
                    strStationName = this.StartStationComboBox.Items[this.StartStationComboBox.SelectedIndex].ToString();
                }
            }
            else
            {
                if (this.EndStationComboBox.SelectedIndex != -1)
                {
                    strStationName = this.EndStationComboBox.Items[this.EndStationComboBox.SelectedIndex].ToString();
                }
            }

            if(bStart == true)
            {
                info.StartStnName = strStationName;
            }
            else
            {
                info.EndStnName = strStationName;
            }
        }

        /// <summary>
        /// Number of lines in the edited list, for the caller after the dialog closes; use it
        /// together with GetLineInfo.
        /// </summary>
        public int ResultCount()
        {
            return this.modLineInfoList.Count;
        }

        /// <summary>
        /// Returns null for any index outside the list, including -1 from an empty selection.
        /// </summary>
        public LineInfo GetLineInfo(int nID)
        {
            if (nID >= 0 && nID < this.modLineInfoList.Count)
            {
                return this.modLineInfoList[nID];
            }
            return null;
        }

        /// <summary>
        /// The labels are set first and the lists filled next. Selecting index 0 then raises
        /// SelectedIndexChanged, which shows the first line's stations and disables its editing.
        /// </summary>
        private void FormLines_Load(object sender, EventArgs e)
        {
            this.IntializeMessageInCurrentLanguage();
            
            this.InitializeControls();

            this.LineComboBox.SelectedIndex = 0;
        }

        private void AddButton_Click(object sender, EventArgs e)
        {
            FormNewName dlg = new FormNewName();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                string strName = dlg.NewName;
                if (this.IsLineNameValid(strName))
                {
                    this.AddNewLine(strName);
                }
            }
        }

        private void LineComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is the protected first line: it cannot be deleted and its stations cannot be
            // changed. Index -1, after a rebuild, enables all three controls.
            this.DeleteButton.Enabled = (LineComboBox.SelectedIndex != 0);
            this.StartStationComboBox.Enabled = (LineComboBox.SelectedIndex != 0);
            this.EndStationComboBox.Enabled = (LineComboBox.SelectedIndex != 0);

            this.UpdateStartEndStation(this.LineComboBox.SelectedIndex);
        }

        private void DeleteButton_Click(object sender, EventArgs e)
        {
            MultiLanguage.MultiLanguageInterface mi = new MultiLanguage.MultiLanguageInterface();
            string deletemessage = mi.Get_PossibleToDeleteSelectedSubLine(m_Culture);
            string confirmationtitle = mi.Get_DeleteConfirmationTitle(m_Culture);

            // The line is deleted only on Yes.
            DialogResult ret = MessageBox.Show(deletemessage, confirmationtitle,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (ret == DialogResult.Yes)
            {
                this.DeleteSelectedLine();
            }
        }
        private void ChangeNameButton_Click(object sender, EventArgs e)
        {
            FormNewName dlg = new FormNewName();
            // Starts the rename dialog with the selected line's current name.
            dlg.NewName = this.LineComboBox.Items[this.LineComboBox.SelectedIndex].ToString();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                string strName = dlg.NewName;
                if (this.IsLineNameValid(strName))
                {
                    this.ModifyLineName(this.LineComboBox.SelectedIndex, strName);
                }
            }
        }

        private void StartStationComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Also runs when UpdateStartEndStation changes the shown item, so displaying a line
            // can write its station value back.
            this.ModifyStationName(true);
        }

        private void EndStationComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.ModifyStationName(false);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Button ChangeNameButton;
        /// <summary>
        /// Both this and OKButton carry a DialogResult set below, so clicking either closes the
        /// dialog with that result.
        /// </summary>
        private System.Windows.Forms.Button CancelButton;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.Button DeleteButton;
        private System.Windows.Forms.ComboBox EndStationComboBox;
        private System.Windows.Forms.ComboBox StartStationComboBox;
        private System.Windows.Forms.Label EndConnectedStationLabel;
        private System.Windows.Forms.Label BeginningConnectedStationLabel;
        private System.Windows.Forms.Button AddButton;
        private System.Windows.Forms.ComboBox LineComboBox;
        private System.Windows.Forms.Label LineLabel;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on explicit disposal, not during finalization.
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormLines));
            this.ChangeNameButton = new System.Windows.Forms.Button();
            this.CancelButton = new System.Windows.Forms.Button();
            this.OKButton = new System.Windows.Forms.Button();
            this.DeleteButton = new System.Windows.Forms.Button();
            this.EndStationComboBox = new System.Windows.Forms.ComboBox();
            this.StartStationComboBox = new System.Windows.Forms.ComboBox();
            this.EndConnectedStationLabel = new System.Windows.Forms.Label();
            this.BeginningConnectedStationLabel = new System.Windows.Forms.Label();
            this.AddButton = new System.Windows.Forms.Button();
            this.LineComboBox = new System.Windows.Forms.ComboBox();
            this.LineLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // ChangeNameButton
            // 
            this.ChangeNameButton.Location = new System.Drawing.Point(259, 102);
            this.ChangeNameButton.Name = "ChangeNameButton";
            this.ChangeNameButton.Size = new System.Drawing.Size(108, 23);
            this.ChangeNameButton.TabIndex = 21;
            this.ChangeNameButton.Text = "名称変更";
            this.ChangeNameButton.UseVisualStyleBackColor = true;
            this.ChangeNameButton.Click += new System.EventHandler(this.ChangeNameButton_Click);
            // 
            // CancelButton
            // 
            this.CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelButton.Location = new System.Drawing.Point(397, 71);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(75, 23);
            this.CancelButton.TabIndex = 20;
            this.CancelButton.Text = "キャンセル";
            this.CancelButton.UseVisualStyleBackColor = true;
            // 
            // OKButton
            // 
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.Location = new System.Drawing.Point(397, 30);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 19;
            this.OKButton.Text = "OK";
            this.OKButton.UseVisualStyleBackColor = true;
            // 
            // DeleteButton
            // 
            this.DeleteButton.Location = new System.Drawing.Point(259, 60);
            this.DeleteButton.Name = "DeleteButton";
            this.DeleteButton.Size = new System.Drawing.Size(108, 23);
            this.DeleteButton.TabIndex = 18;
            this.DeleteButton.Text = "支線削除";
            this.DeleteButton.UseVisualStyleBackColor = true;
            this.DeleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
            // 
            // EndStationComboBox
            // 
            this.EndStationComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.EndStationComboBox.Enabled = false;
            this.EndStationComboBox.FormattingEnabled = true;
            this.EndStationComboBox.Location = new System.Drawing.Point(155, 198);
            this.EndStationComboBox.Name = "EndStationComboBox";
            this.EndStationComboBox.Size = new System.Drawing.Size(121, 20);
            this.EndStationComboBox.TabIndex = 17;
            this.EndStationComboBox.SelectedIndexChanged += new System.EventHandler(this.EndStationComboBox_SelectedIndexChanged);
            // 
            // StartStationComboBox
            // 
            this.StartStationComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.StartStationComboBox.Enabled = false;
            this.StartStationComboBox.FormattingEnabled = true;
            this.StartStationComboBox.Location = new System.Drawing.Point(155, 154);
            this.StartStationComboBox.Name = "StartStationComboBox";
            this.StartStationComboBox.Size = new System.Drawing.Size(121, 20);
            this.StartStationComboBox.TabIndex = 16;
            this.StartStationComboBox.SelectedIndexChanged += new System.EventHandler(this.StartStationComboBox_SelectedIndexChanged);
            // 
            // EndConnectedStationLabel
            // 
            this.EndConnectedStationLabel.AutoSize = true;
            this.EndConnectedStationLabel.Location = new System.Drawing.Point(30, 202);
            this.EndConnectedStationLabel.Name = "EndConnectedStationLabel";
            this.EndConnectedStationLabel.Size = new System.Drawing.Size(77, 12);
            this.EndConnectedStationLabel.TabIndex = 15;
            this.EndConnectedStationLabel.Text = "終了側接続駅";
            // 
            // BeginningConnectedStationLabel
            // 
            this.BeginningConnectedStationLabel.AutoSize = true;
            this.BeginningConnectedStationLabel.Location = new System.Drawing.Point(30, 158);
            this.BeginningConnectedStationLabel.Name = "BeginningConnectedStationLabel";
            this.BeginningConnectedStationLabel.Size = new System.Drawing.Size(77, 12);
            this.BeginningConnectedStationLabel.TabIndex = 14;
            this.BeginningConnectedStationLabel.Text = "開始側接続駅";
            // 
            // AddButton
            // 
            this.AddButton.Location = new System.Drawing.Point(259, 21);
            this.AddButton.Name = "AddButton";
            this.AddButton.Size = new System.Drawing.Size(108, 23);
            this.AddButton.TabIndex = 13;
            this.AddButton.Text = "支線追加";
            this.AddButton.UseVisualStyleBackColor = true;
            this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
            // 
            // LineComboBox
            // 
            this.LineComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.LineComboBox.FormattingEnabled = true;
            this.LineComboBox.Location = new System.Drawing.Point(110, 22);
            this.LineComboBox.Name = "LineComboBox";
            this.LineComboBox.Size = new System.Drawing.Size(121, 20);
            this.LineComboBox.TabIndex = 12;
            this.LineComboBox.SelectedIndexChanged += new System.EventHandler(this.LineComboBox_SelectedIndexChanged);
            // 
            // LineLabel
            // 
            this.LineLabel.AutoSize = true;
            this.LineLabel.Location = new System.Drawing.Point(28, 26);
            this.LineLabel.Name = "LineLabel";
            this.LineLabel.Size = new System.Drawing.Size(53, 12);
            this.LineLabel.TabIndex = 11;
            this.LineLabel.Text = "路線選択";
            // 
            // FormLines
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(502, 233);
            this.Controls.Add(this.ChangeNameButton);
            this.Controls.Add(this.CancelButton);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.DeleteButton);
            this.Controls.Add(this.EndStationComboBox);
            this.Controls.Add(this.StartStationComboBox);
            this.Controls.Add(this.EndConnectedStationLabel);
            this.Controls.Add(this.BeginningConnectedStationLabel);
            this.Controls.Add(this.AddButton);
            this.Controls.Add(this.LineComboBox);
            this.Controls.Add(this.LineLabel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormLines";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "路線設定";
            this.Load += new System.EventHandler(this.FormLines_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
