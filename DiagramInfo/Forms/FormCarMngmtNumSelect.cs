/*
 * Asks for a car-management number, prefilled with the current one. OK rejects an empty entry and
 * a number already used by another entry in carmgmtinfo, keeps the dialog open on either error and
 * otherwise stores the trimmed number. GetCarMngmtNum returns that number, or the original when
 * the dialog is cancelled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

namespace DiagramInfo
{
    /// <summary>
    /// 車両運用番号を指定するダイアログ（他の車両運用が使っていない番号を入力する）
    /// </summary>
    public class FormCarMngmtNumSelect : Form
    {
        private string strCurrentNumber;
        private string strCarMngmtNum;
        private CarManagementInfo carmgmtinfo;
        private CultureInfo m_Culture;

        public FormCarMngmtNumSelect(string strCurrentNumber, CarManagementInfo carmgmtinfo)
        {
            InitializeComponent();

            this.strCurrentNumber = strCurrentNumber;
            // Starting with the current number means a cancelled dialog still returns the original
            // through GetCarMngmtNum.
            this.strCarMngmtNum = strCurrentNumber;
            this.carmgmtinfo = carmgmtinfo;
            m_Culture = System.Globalization.CultureInfo.CurrentCulture;
        }

        /// <summary>
        /// 指定された車両運用番号を返す
        /// </summary>
        public string GetCarMngmtNum()
        {
            return strCarMngmtNum;
        }

        private void FormCarMngmtNumSelect_Load(object sender, EventArgs e)
        {
            MultiLanguage.MultiLanguageInterface mi = new MultiLanguage.MultiLanguageInterface();
            this.Text = mi.Get_SpecifyCarManagementNumberDialogTitle(m_Culture);
            CancelButton.Text = mi.Get_Cancel(m_Culture);
            CarMngmtNumComboBox.Text = strCurrentNumber;
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            MultiLanguage.MultiLanguageInterface mi = new MultiLanguage.MultiLanguageInterface();
            string strNumber = CarMngmtNumComboBox.Text.Trim();

            if (strNumber == "")
            {
                MessageBox.Show(mi.Get_NullStringErrorMessage(m_Culture), mi.Get_Error(m_Culture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // 他の車両運用が使っている番号は指定できない
            if (strNumber != strCurrentNumber && carmgmtinfo.GetCarManagementNumbers().Contains(strNumber))
            {
                MessageBox.Show(mi.Get_DuplicatedCarManagementNumberErrorMessage(m_Culture), mi.Get_Error(m_Culture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            strCarMngmtNum = strNumber;
            // Setting DialogResult closes the modal dialog; the error paths above return without
            // it, so the user can correct the entry.
            this.DialogResult = DialogResult.OK;
        }

        #region Component Designer generated code
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ComboBox CarMngmtNumComboBox;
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
            this.CarMngmtNumComboBox = new System.Windows.Forms.ComboBox();
            this.OKButton = new System.Windows.Forms.Button();
            this.CancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // CarMngmtNumComboBox
            // 
            this.CarMngmtNumComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.CarMngmtNumComboBox.Location = new System.Drawing.Point(20, 30);
            this.CarMngmtNumComboBox.Name = "CarMngmtNumComboBox";
            this.CarMngmtNumComboBox.Size = new System.Drawing.Size(150, 20);
            this.CarMngmtNumComboBox.TabIndex = 0;
            // 
            // OKButton
            // 
            this.OKButton.Location = new System.Drawing.Point(190, 12);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 1;
            this.OKButton.Text = "OK";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // CancelButton
            // 
            this.CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelButton.Location = new System.Drawing.Point(190, 50);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(75, 23);
            this.CancelButton.TabIndex = 2;
            this.CancelButton.Text = "キャンセル";
            this.CancelButton.UseVisualStyleBackColor = true;
            // 
            // FormCarMngmtNumSelect
            // 
            this.AcceptButton = this.OKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(280, 88);
            this.Controls.Add(this.CarMngmtNumComboBox);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.CancelButton);
            this.Name = "FormCarMngmtNumSelect";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "車両運用番号の指定";
            this.Load += new System.EventHandler(this.FormCarMngmtNumSelect_Load);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
