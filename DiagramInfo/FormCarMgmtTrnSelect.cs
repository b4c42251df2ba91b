/*
 * Shows a dialog that lets the user pick one train ID from a list. Load fills the drop-down with
 * the IDs. On OK, the selected index is mapped back into the same list to set SelectedTrainID.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DiagramInfo
{
    public class FormCarMgmtTrnSelect : Form
    {
        private Label label3;
        private ComboBox TrainComboBox;
        private Button OKButton;
        private Button CancelButton;

        List<string> trainids;

        //返り値
        private string selectedtrainid;

        private Container components;

        public FormCarMgmtTrnSelect(List<string> trainids)
        {
            InitializeComponent();

            // The list is kept by reference, not copied. So index lookups on OK match the combo
            // box only if the caller leaves the list unchanged while the dialog is open.
            this.trainids = trainids;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //返り値用プロパティ
        public string SelectedTrainID
        {
            get { return selectedtrainid; }
            set { selectedtrainid = value; }
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormCarMgmtTrnSelect));
            label3 = new Label();
            TrainComboBox = new ComboBox();
            OKButton = new Button();
            CancelButton = new Button();
            SuspendLayout();
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(185, 47);
            label3.Name = "label3";
            label3.Size = new Size(36, 12);
            label3.TabIndex = 2;
            label3.Text = "を含む";
            // 
            // TrainComboBox
            // 
            TrainComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            TrainComboBox.FormattingEnabled = true;
            TrainComboBox.Location = new Point(49, 45);
            TrainComboBox.Name = "TrainComboBox";
            TrainComboBox.Size = new Size(121, 20);
            TrainComboBox.TabIndex = 4;
            // 
            // OKButton
            // 
            OKButton.DialogResult = DialogResult.OK;
            OKButton.Location = new Point(282, 21);
            OKButton.Name = "OKButton";
            OKButton.Size = new Size(75, 23);
            OKButton.TabIndex = 6;
            OKButton.Text = "OK";
            OKButton.UseVisualStyleBackColor = true;
            OKButton.Click += new EventHandler(OKButton_Click);
            // 
            // CancelButton
            // 
            CancelButton.DialogResult = DialogResult.Cancel;
            CancelButton.Location = new Point(282, 66);
            CancelButton.Name = "CancelButton";
            CancelButton.Size = new Size(75, 23);
            CancelButton.TabIndex = 7;
            CancelButton.Text = "キャンセル";
            CancelButton.UseVisualStyleBackColor = true;
            // 
            // FormCarMgmtTrnSelect
            // 
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(374, 115);
            Controls.Add(CancelButton);
            Controls.Add(OKButton);
            Controls.Add(TrainComboBox);
            Controls.Add(label3);
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "FormCarMgmtTrnSelect";
            StartPosition = FormStartPosition.CenterParent;
            Text = "列車選択";
            Load += new EventHandler(FormCarMgmtTrnSelect_Load);
            ResumeLayout(false);
            PerformLayout();
        }

        private void FormCarMgmtTrnSelect_Load(object sender, EventArgs e)
        {
            foreach (string trainid in trainids)
            {
                TrainComboBox.Items.Add(trainid);
            }
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            // If nothing is selected, the dialog still closes with OK. In that case
            // selectedtrainid keeps its earlier value, which is null unless the setter was used.
            // The DropDownList style means the index always refers to an item in trainids.
            if (TrainComboBox.SelectedIndex != -1)
            {
                selectedtrainid = trainids[TrainComboBox.SelectedIndex];
            }
        }
    }
}
