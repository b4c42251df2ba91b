/*
 * Dialog for bulk editing the siding and exchange settings. Load relabels the form and rebuilds
 * both drop-down lists from MultiLanguageInterface for the current culture, then preselects the
 * impossible entry in each list. OKButton_Click copies the chosen display text into Siding and
 * Exchange for the caller to read.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using MultiLanguage;

namespace DiagramInfo
{
    public partial class FormAutoTrainModification : Form
    {

        private string siding;

        public string Siding
        {
            get { return siding; }
            set { siding = value; }
        }

        private string exchange;

        public string Exchange
        {
            get { return exchange; }
            set { exchange = value; }
        }

        private CultureInfo m_Culture;

        public FormAutoTrainModification()
        {
            InitializeComponent();
            // カルチャの取得
            m_Culture = CultureInfo.CurrentCulture;
        }

        private void IntializeMessageInCurrentLanguage()
        {
            MultiLanguageInterface mli = new MultiLanguageInterface();

            string title = mli.Get_ModifyAll(m_Culture);

            string siding = mli.Get_Siding(m_Culture);

            string exchange = mli.Get_Exchange(m_Culture);

            string cancel = mli.Get_Cancel(m_Culture);

            this.Text = title;

            SidingLabel.Text = siding;

            ExchangeLabel.Text = exchange;

            CancelButton.Text = cancel;
        }

        private void InitializeComboBoxesInCurrentLanguage()
        {
            MultiLanguageInterface mli = new MultiLanguageInterface();

            string invalid = mli.Get_Invalid(m_Culture);
            string impossible = mli.Get_Impossible(m_Culture);
            string possible = mli.Get_Possible(m_Culture);

            // Clear removes the Japanese items added by the designer; without it the localized
            // entries would be appended after them.
            SidingComboBox.Items.Clear();
            SidingComboBox.Items.Add(impossible);
            SidingComboBox.Items.Add(possible);

            ExchangeComboBox.Items.Clear();
            // Exchange has an extra invalid entry at the front, so the same index means different
            // values in the two lists: index 1 is impossible here but possible in SidingComboBox.
            ExchangeComboBox.Items.Add(invalid);
            ExchangeComboBox.Items.Add(impossible);
            ExchangeComboBox.Items.Add(possible);
        }

        private void FormAutoTrainModification_Load(object sender, EventArgs e)
        {
            // カレントカルチャのメッセージに書き換え
            IntializeMessageInCurrentLanguage();

            // カレントカルチャの文字列表示のコンボボックスに書き換え
            InitializeComboBoxesInCurrentLanguage();

            // These defaults depend on the item order above: index 0 in Siding and index 1 in
            // Exchange are both the impossible entry.
            SidingComboBox.SelectedIndex = 0;
            ExchangeComboBox.SelectedIndex = 1;
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            // Stores the localized display text, not an index, so the values are the strings
            // returned by the Get_ getters for the current culture.
            this.Siding = SidingComboBox.Text;
            this.Exchange = ExchangeComboBox.Text;
        }
    }
}
