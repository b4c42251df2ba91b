/*
 * Edits five through-running flags for a line in a modal dialog: the begin side and the end side,
 * each with its own reverse flag, and the middle section. A constructor stores the caller's
 * values, the Load handler copies them into the check boxes and relabels the dialog for m_Culture,
 * and the OK handler copies the boxes back into the fields. Callers read the result through the
 * properties after ShowDialog; on Cancel the fields keep what the constructor stored.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using MultiLanguage;


namespace DiagramInfo
{
    public partial class Form_ToOtherLine : Form
    {
        // ダイアグラムファイル言語設定
        private CultureInfo m_Culture = null;

        // 設定値
        private bool toother_begin;
        private bool toother_begin_reverse;
        private bool toother_end;
        private bool toother_end_reverse;
        private bool toother_middle;

        public Form_ToOtherLine()
        {
            InitializeComponent();
            toother_begin = false;
            toother_begin_reverse = false;
            toother_end = false;
            toother_end_reverse = false;
            toother_middle = false;
        }

        /// <summary>
        /// Only this constructor sets m_Culture, taking the current culture at the moment the
        /// dialog is built.
        /// </summary>
        public Form_ToOtherLine(bool toother_begin, bool toother_begin_reverse, bool toother_end, bool toother_end_reverse, bool toother_middle)
        {
            InitializeComponent();
            this.toother_begin = toother_begin;
            this.toother_begin_reverse = toother_begin_reverse;
            this.toother_end = toother_end;
            this.toother_end_reverse = toother_end_reverse;
            this.toother_middle = toother_middle;

            // ダイアグラムファイル言語設定
            m_Culture = System.Globalization.CultureInfo.CurrentCulture;
        }

        #region プロパティ

        public bool ToOther_Begin
        {
            set { toother_begin = value; }
            get { return toother_begin; }
        }

        public bool ToOther_Begin_Reverse
        {
            set { toother_begin_reverse = value; }
            get { return toother_begin_reverse; }
        }

        public bool ToOther_End
        {
            set { toother_end = value; }
            get { return toother_end; }
        }

        public bool ToOther_End_Reverse
        {
            set { toother_end_reverse = value; }
            get { return toother_end_reverse; }
        }

        public bool ToOther_Middle
        {
            set { toother_middle = value; }
            get { return toother_middle; }
        }

        #endregion

        /// <summary>
        /// Overwrites the designer's fixed labels with strings from MultiLanguageInterface; both
        /// reverse boxes share one string, and the OK button keeps its designer text.
        /// </summary>
        private void IntializeMessageInCurrentLanguage()
        {
            MultiLanguageInterface mli = new MultiLanguageInterface();

            string strDlgTitle = mli.Get_ToOtherLineDialogTitle(m_Culture);
            string strBeginLabel = mli.Get_ToOtherFromBeginning(m_Culture);
            string strReverse = mli.Get_Reverse(m_Culture);
            string strEndLabel = mli.Get_ToOtherFromEnd(m_Culture);
            string strMiddleLabel = mli.Get_ToOtherMiddle(m_Culture);
            string strCancel = mli.Get_Cancel(m_Culture);

            Text = strDlgTitle;
            BeginCheckBox.Text = strBeginLabel;
            BeginReverseCheckBox.Text = strReverse;
            EndCheckBox.Text = strEndLabel;
            EndReverseCheckBox.Text = strReverse;
            MiddleCheckBox.Text = strMiddleLabel;
            CancelButton.Text = strCancel;
        }

        // 起点側・終点側の直通チェックに応じて反転チェックの有効/無効を制御
        private void UpdateReverseCheckBoxesEnabled()
        {
            // A disabled reverse box keeps its Checked value, and OKButton_Click copies it anyway,
            // so a reverse flag can come back true while its side flag is false.
            BeginReverseCheckBox.Enabled = BeginCheckBox.Checked;
            EndReverseCheckBox.Enabled = EndCheckBox.Checked;
        }

        private void Form_ToOtherLine_Load(object sender, EventArgs e)
        {
            // 設定値をコントロールへ反映
            BeginCheckBox.Checked = toother_begin;
            EndCheckBox.Checked = toother_end;
            MiddleCheckBox.Checked = toother_middle;
            BeginReverseCheckBox.Checked = toother_begin_reverse;
            EndReverseCheckBox.Checked = toother_end_reverse;

            // Setting Checked above raises CheckedChanged only when the value changes; with both
            // side flags false no handler runs, so this call sets the enabled state directly.
            UpdateReverseCheckBoxesEnabled();

            IntializeMessageInCurrentLanguage();
        }

        /// <summary>
        /// OKButton has DialogResult OK, so the dialog closes after this handler has stored the
        /// boxes' states in the fields.
        /// </summary>
        private void OKButton_Click(object sender, EventArgs e)
        {
            // コントロールの状態を設定値へ反映
            toother_begin = BeginCheckBox.Checked;
            toother_begin_reverse = BeginReverseCheckBox.Checked;
            toother_end = EndCheckBox.Checked;
            toother_end_reverse = EndReverseCheckBox.Checked;
            toother_middle = MiddleCheckBox.Checked;
        }

        /// <summary>
        /// Keeps each reverse box enabled only while its own side box is checked.
        /// </summary>
        private void BeginCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            UpdateReverseCheckBoxesEnabled();
        }

        private void EndCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            UpdateReverseCheckBoxesEnabled();
        }
    }
}
