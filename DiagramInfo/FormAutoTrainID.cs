/*
 * Dialog that collects an ID number part, an alphabet part, a train name and a count of 1–300 for
 * setting train IDs in bulk. Load replaces the designer's Japanese labels with text from
 * MultiLanguageInterface in the current culture. OKButton_Click copies the controls into the
 * public fields. FormClosing then keeps the dialog open while the number part fails to parse, so a
 * caller that reads the fields after an OK result gets a parsed number.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using MultiLanguage;

namespace DiagramInfo
{
    public partial class FormAutoTrainID : Form
    {
        /// <summary>
        /// Set to 0 when the text fails to parse, but in that case FormClosing refuses the OK
        /// close.
        /// </summary>
        public int nTrainID_Number;
        public string strTrainID_Alphabet;
        public string strTrainName;
        public int nTrainName_Num;
        private CultureInfo m_Culture;

        public FormAutoTrainID()
        {
            InitializeComponent();
            // カルチャの取得
            m_Culture = CultureInfo.CurrentCulture;
        }

        private void IntializeMessageInCurrentLanguage()
        {
            MultiLanguageInterface mli = new MultiLanguageInterface();

            string title = mli.Get_AutoTrainIDDialogTitle(m_Culture);

            string numberpart = mli.Get_NumberPart(m_Culture);
            string alphabetpart = mli.Get_AlphabetPart(m_Culture);

            string trainname = mli.Get_TrainName(m_Culture);
            string specialtrainnumber = mli.Get_SpecialTrainNumber(m_Culture);

            string cancel = mli.Get_Cancel(m_Culture);

            this.Text = title;

            NumberPartLabel.Text = numberpart;
            AlphabetPartLabel.Text = alphabetpart;

            TrainNameLabel.Text = trainname;
            SpecialTrainNumberLabel.Text = specialtrainnumber;

            CancelButton.Text = cancel;
        }

        private void FormAutoTrainID_Load(object sender, EventArgs e)
        {
            // カレントカルチャのメッセージに書き換え
            IntializeMessageInCurrentLanguage();
        }

        private void FormAutoTrainID_FormClosing(object sender, FormClosingEventArgs e)
        {
            int num;
            // Only an OK result is checked; a dialog closed with any other result closes without
            // validation.
            if (DialogResult == DialogResult.OK)
            {
                // TryParse fails on empty text, on text such as "12a" and on values outside the
                // int range. Cancelling the close keeps the user's input so it can be corrected.
                if (!int.TryParse(NumberTextBox.Text, out num))
                {
                    MessageBox.Show("数値が正しく設定されていません", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    e.Cancel = true;
                    return;
                }
            }
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            int num;
            if (int.TryParse(NumberTextBox.Text, out num))
            {
                nTrainID_Number = num;
            }
            else
            {
                nTrainID_Number = 0;
            }
            strTrainID_Alphabet = AlphabetTextBox.Text;
            strTrainName = TrainNameTextBox.Text;
            // The NumericUpDown keeps Value between 1 and 300, so the cast to int cannot overflow.
            nTrainName_Num = (int)TrainNameNumNumericUpDown.Value;
        }
    }
}
