/*
 * A hidden, borderless, multiline TextBox used to edit grid cells: after every text change it
 * strips carriage returns and line feeds from the ends of its text while keeping the caret in
 * range, and on Escape it asks the owning GridAreaControl, when one was supplied, to clear its
 * text modification.
 */
using System;
using System.Windows.Forms;

namespace MyDataGridView
{
    /**
    * @class	CustomizedTextBox
    * @brief	シートセルのテキストボックスクラス
    */
    public class CustomizedTextBox : TextBox
    {
        /// <summary>
        /// Owner told about Escape; stays null with the parameterless constructor, so Escape then
        /// only runs the base handling.
        /// </summary>
        private GridAreaControl m_ParentGridAreaControl;

        /**
        * @brief	コンストラクター
        * @param	none
        * @return	none
        */
        public CustomizedTextBox()
        {
            this.Visible = false;
            this.BackColor = System.Drawing.Color.Pink;
            // Starts off-screen at x = -100 besides being hidden.
            this.Location = new System.Drawing.Point(-100, 0);
            this.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.Multiline = true;
            m_ParentGridAreaControl = null;
        }
        /**
        * @brief	コンストラクター
        * @param	parentGridAreaControl	親のGridAreaControl
        * @return	none
        */
        public CustomizedTextBox(GridAreaControl parentGridAreaControl)
        {
            this.Visible = false;
            this.BackColor = System.Drawing.Color.Pink;
            this.Location = new System.Drawing.Point(-100, 0);
            this.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.Multiline = true;
            m_ParentGridAreaControl = parentGridAreaControl;
        }
        /**
        * @brief	テキストの先頭と終端にあるCR・LFを削除する
        * @param	none
        * @return	なし
        */
        private void DeleteNewLineCharacters()
        {
            int saveSelectionStart = this.SelectionStart;
            // Each Trim call removes only runs of its own character from both ends, CR first and
            // then LF.
            string trimmedText = this.Text.Trim('\r');
            trimmedText = trimmedText.Trim('\n');
            // Assigning Text moves the caret, so its index was saved beforehand.
            this.Text = trimmedText;
            // Restores the caret, clamped to the new length: caret 5 in text shortened to 3
            // characters lands at 3.
            if (saveSelectionStart <= this.Text.Length)
            {
                this.SelectionStart = saveSelectionStart;
            }
            else
            {
                this.SelectionStart = this.Text.Length;
            }
        }
        /**
        * @brief	テキスト修正をクリアする
        * @param	none
        * @return	なし
        */
        private void ClearTextMofification()
        {
            if (m_ParentGridAreaControl != null)
            {
                m_ParentGridAreaControl.ClearTextModification();
            }
        }
        /**
        * @brief	テキストが変更されたときの処理
        * @param	e	イベント引数
        * @return	なし
        */
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            DeleteNewLineCharacters();
        }
        /**
        * @brief	キー入力時の処理
        * @param	e	イベント引数
        * @return	なし
        */
        protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
        {
            base.OnPreviewKeyDown(e);
            //Esc
            if (e.KeyData == Keys.Escape)
            {
                // KeyData must equal Escape exactly, so Escape with a modifier key does not match.
                ClearTextMofification();
            }
        }
    }
}
