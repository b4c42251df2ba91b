/*
 * Wraps a grid-drawing child control and a horizontal and a vertical scroll bar so they act as one
 * Windows Forms control. Nearly every property and cell operation is forwarded to
 * m_GridAreaControl, with index checks and a message box around exceptions added here.
 * UpdateScrollBarRelatedBoolValues writes two visibility flags that the layout helpers then read,
 * so those flags must be current before the grid area is sized. InitializeControlSizeInfo runs
 * these steps in that order, while OnResize lays out first and refreshes the flags afterwards.
 * Scroll input goes from a bar to the grid through ApplyScrollValue; keyboard and drag input go
 * the other way, from GetCurrentScrollBarLocationRatio into each bar's Value.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace MyDataGridView
{
    /// <summary>
    /// Derives from plain Control and holds the grid area and both scroll bars as child controls;
    /// the grid area is resized to leave room for whichever bars are visible.
    /// </summary>
    public class MyDataGridView : Control
    {
        /// <summary>
        /// Receives the horizontal bar's height and the vertical bar's width at construction, and
        /// handles every forwarded property and cell operation.
        /// </summary>
        protected GridAreaControl m_GridAreaControl;
        protected HScrollBar m_HrzntlScrollBar;
        protected VScrollBar m_VrtclScrollBar;

        /// <summary>
        /// When false, OnPreviewKeyDown returns right after the base call and the grid gets no
        /// preview call; the constructor sets it to true.
        /// </summary>
        protected bool m_bDoUsePreviewKeyDown;

        /// <summary>
        /// Written by UpdateScrollBarRelatedBoolValues and read by the layout helpers; both start
        /// false, so the grid first fills the whole control.
        /// </summary>
        protected bool m_bDoShowHorizontalScrollBar;
        protected bool m_bDoShowVerticalScrollBar;

        /// <summary>
        /// Scroll-bar units moved per OnMouseWheel call, whatever the size of the wheel delta; for
        /// example, a downward turn takes Value 40 to 50.
        /// </summary>
        private const int cnScrollBarMoveThresholdByMouseWheel = 10;

        /// <summary>
        /// These events are raised only through the public Initiate... methods below, which build a
        /// DataGridViewCellEventArgs from a column and a row index.
        /// </summary>
        public delegate void CellMouseDownEventHandler(object sender, DataGridViewCellEventArgs e);
        public event CellMouseDownEventHandler CellMouseDown;
        public delegate void CellMouseUpEventHandler(object sender, DataGridViewCellEventArgs e);
        public event CellMouseUpEventHandler CellMouseUp;
        public delegate void CellEndEditEventHandler(object sender, DataGridViewCellEventArgs e);
        public event CellEndEditEventHandler CellEndEdit;

        /// <summary>
        /// The bars are created first because the grid constructor needs their default thickness.
        /// </summary>
        public MyDataGridView()
        {
            m_HrzntlScrollBar = new HScrollBar();
            m_VrtclScrollBar = new VScrollBar();

            m_GridAreaControl = new GridAreaControl(m_HrzntlScrollBar.Height, m_VrtclScrollBar.Width);
            m_bDoUsePreviewKeyDown = true;
            m_bDoShowHorizontalScrollBar = false;
            m_bDoShowVerticalScrollBar = false;

            // アプリケーション起動直後は, 水平・垂直スクロールバー両方とも非表示とする
            m_HrzntlScrollBar.Visible = false;
            m_VrtclScrollBar.Visible = false;

            // スクロールバーのトラック部分クリック時のシフト量
            m_HrzntlScrollBar.LargeChange = 1;
            // In Windows Forms a user can move a scroll bar only up to Maximum - LargeChange + 1,
            // so a LargeChange of 1 makes Maximum itself reachable from the bar.
            m_VrtclScrollBar.LargeChange = 1;

            // 以下では当該クラスのコントローラの追加順番は,
            // "スクロールバー描画 -> グリッド描画" となっている必要がある
            Controls.Add(m_HrzntlScrollBar);
            Controls.Add(m_VrtclScrollBar);
            // Controls added earlier sit higher in the z-order (index 0 is frontmost), so both
            // bars paint above the grid area wherever they overlap it.
            Controls.Add(m_GridAreaControl);

            // Scroll fires when the user works a bar, not when Value is assigned in code, so the
            // wheel path below calls ApplyScrollValue itself.
            m_HrzntlScrollBar.Scroll += new ScrollEventHandler(OnHScrollBarScroll);
            m_VrtclScrollBar.Scroll += new ScrollEventHandler(OnVScrollBarScroll);
        }

        #region accessor

        /// <summary>
        /// Each property in this region forwards to m_GridAreaControl and keeps no state of its
        /// own, except DoUsePreviewKeyDown. Setting a count or size here does not recompute
        /// scroll-bar visibility; InitializeControlSizeInfo does that.
        /// </summary>
        [Category("独自")]
        public int ColCount
        {
            set { m_GridAreaControl.ColCount = value; }
            get { return m_GridAreaControl.ColCount; }
        }

        [Category("独自")]
        public int RowCount
        {
            set { m_GridAreaControl.RowCount = value; }
            get { return m_GridAreaControl.RowCount; }
        }

        [Category("独自")]
        public int FixedColCount
        {
            set { m_GridAreaControl.FixedColCount = value; }
            get { return m_GridAreaControl.FixedColCount; }
        }

        [Category("独自")]
        public int FixedRowCount
        {
            set { m_GridAreaControl.FixedRowCount = value; }
            get { return m_GridAreaControl.FixedRowCount; }
        }

        [Category("独自")]
        public bool MultiSelect
        {
            set { m_GridAreaControl.MultiSelect = value; }
            get { return m_GridAreaControl.MultiSelect; }
        }

        [Category("独自")]
        public int DefaultCellWidth
        {
            set { m_GridAreaControl.DefaultCellWidth = value; }
            get { return m_GridAreaControl.DefaultCellWidth; }
        }

        [Category("独自")]
        public int DefaultCellHeight
        {
            set { m_GridAreaControl.DefaultCellHeight = value; }
            get { return m_GridAreaControl.DefaultCellHeight; }
        }

        [Category("独自")]
        public DataGridViewCellStyle DefaultCellStyle
        {
            set { m_GridAreaControl.DefaultCellStyle = value; }
            get { return m_GridAreaControl.DefaultCellStyle; }
        }

        [Category("独自")]
        public bool DoAllowColmnResize
        {
            set { m_GridAreaControl.DoAllowColmnResize = value; }
            get { return m_GridAreaControl.DoAllowColmnResize; }
        }

        [Category("独自")]
        public bool DoAllowRowResize
        {
            set { m_GridAreaControl.DoAllowRowResize = value; }
            get { return m_GridAreaControl.DoAllowRowResize; }
        }

        [Category("独自")]
        public Color BackgroundColor
        {
            set { m_GridAreaControl.BackgroundColor = value; }
            get { return m_GridAreaControl.BackgroundColor; }
        }

        [Category("独自")]
        public Color CellBorderColor
        {
            set { m_GridAreaControl.CellBorderColor = value; }
            get { return m_GridAreaControl.CellBorderColor; }
        }

        [Category("独自")]
        public Color DraggingEdgeMarkerBackColor
        {
            set { m_GridAreaControl.DraggingEdgeMarkerBackColor = value; }
            get { return m_GridAreaControl.DraggingEdgeMarkerBackColor; }
        }

        [Category("独自")]
        public Color DraggingEdgeMarkerEdgeColor
        {
            set { m_GridAreaControl.DraggingEdgeMarkerEdgeColor = value; }
            get { return m_GridAreaControl.DraggingEdgeMarkerEdgeColor; }
        }

        [Category("独自")]
        public bool DoUsePreviewKeyDown
        {
            set { m_bDoUsePreviewKeyDown = value; }
            get { return m_bDoUsePreviewKeyDown; }
        }

        /// <summary>
        /// Read-only views of the grid's current left column and top row;
        /// UpdateScrollBarRelatedBoolValues compares them with the fixed counts.
        /// </summary>
        public int CurLeftColIndex
        {
            get { return m_GridAreaControl.CurLeftColIndex; }
        }

        public int CurTopRowIndex
        {
            get { return m_GridAreaControl.CurTopRowIndex; }
        }

        #endregion

        /// <summary>
        /// Decides each bar independently. A bar is forced on once CurLeftColIndex exceeds
        /// FixedColCount (or CurTopRowIndex exceeds FixedRowCount). Otherwise it is shown only when
        /// the estimated content edge, plus the other bar's thickness, reaches the control's edge.
        /// </summary>
        private void UpdateScrollBarRelatedBoolValues()
        {
            // 水平スクロールバーが必要かどうか
            if (m_GridAreaControl.CurLeftColIndex > m_GridAreaControl.FixedColCount)
            {
                m_bDoShowHorizontalScrollBar = true;
            }
            else
            {
                // The right edge is estimated as the left X of the last column plus
                // DefaultCellWidth, and the vertical bar's width is always added, whether or not
                // that bar is shown. For example, a left X of 900, a default width of 80 and a bar
                // width of 17 give 997, so a control 990 wide shows the bar.
                int rightX = m_GridAreaControl.GetLeftX(m_GridAreaControl.ColCount - 1, false) + m_GridAreaControl.DefaultCellWidth;
                m_bDoShowHorizontalScrollBar = ((rightX + m_VrtclScrollBar.Size.Width) >= this.Bounds.Width) ? true : false;
            }

            // 垂直スクロールバーが必要かどうか
            if (m_GridAreaControl.CurTopRowIndex > m_GridAreaControl.FixedRowCount)
            {
                m_bDoShowVerticalScrollBar = true;
            }
            else
            {
                // The same estimate runs downward. For example, a top Y of 400, a default height
                // of 20 and a bar height of 17 give 437, which is at least as tall as a 430-high
                // control, so the vertical bar is shown.
                int bottomY = m_GridAreaControl.GetTopY(m_GridAreaControl.RowCount - 1, false) + m_GridAreaControl.DefaultCellHeight;
                m_bDoShowVerticalScrollBar = ((bottomY + m_HrzntlScrollBar.Size.Height) >= this.Bounds.Height) ? true : false;
            }
        }

        /// <summary>
        /// Shrinks the grid area by the thickness of each bar whose flag is set. For example, a 500
        /// x 300 control with only a 17-wide vertical bar gives a 483 x 300 grid. It reads the
        /// flags, so UpdateScrollBarRelatedBoolValues must run first for a fresh result.
        /// </summary>
        private void UpdateGridAreaSize()
        {
            int nNewGridAreaWidth = this.Bounds.Width;
            if (m_bDoShowVerticalScrollBar) { nNewGridAreaWidth -= m_VrtclScrollBar.Width; }

            int nNewGridAreaHeight = this.Bounds.Height;
            if (m_bDoShowHorizontalScrollBar){ nNewGridAreaHeight -= m_HrzntlScrollBar.Height; }

            m_GridAreaControl.Size = new Size(nNewGridAreaWidth, nNewGridAreaHeight);
        }

        /// <summary>
        /// Pins the horizontal bar to the bottom edge, keeping its height; only its width depends
        /// on whether the vertical bar is shown.
        /// </summary>
        private void UpdateHorizontalScrollBarLocationAndSize()
        {
            // スクロールバー矢印ボタンと, これに囲われている領域の座標
            m_HrzntlScrollBar.Location = new Point(0, this.Bounds.Height - m_HrzntlScrollBar.Height);

            if (!m_bDoShowVerticalScrollBar)
            {
                m_HrzntlScrollBar.Size = new Size(this.Bounds.Width, m_HrzntlScrollBar.Height);
            }
            else
            {
                // 右側にVスクロールバーがあるため, 本エリアの右側においてはVスクロールバー幅分を引く必要がある
                m_HrzntlScrollBar.Size = new Size(this.Bounds.Width - m_VrtclScrollBar.Width, m_HrzntlScrollBar.Height);
            }
        }

        /// <summary>
        /// Pins the vertical bar to the right edge, keeping its width; it spans the full height
        /// unless the horizontal bar is shown.
        /// </summary>
        private void UpdateVerticalScrollBarLocationAndSize()
        {
            // スクロールバー矢印ボタンと, これに囲われている領域の座標
            m_VrtclScrollBar.Location = new Point(this.Bounds.Width - m_VrtclScrollBar.Width, 0);

            if (!m_bDoShowHorizontalScrollBar)
            {
                m_VrtclScrollBar.Size = new Size(m_VrtclScrollBar.Width, this.Bounds.Height);
            }
            else
            {
                // 下側にHスクロールバーがあるため, 本エリアの下側においてはHスクロールバー高さ分を引く必要がある
                m_VrtclScrollBar.Size = new Size(m_VrtclScrollBar.Width, this.Height - m_HrzntlScrollBar.Height);
            }
        }

        /// <summary>
        /// Hands the bar's Minimum, Maximum and current Value to the grid, with true marking the
        /// horizontal axis. The event args are not used; the bar's Value is read directly.
        /// </summary>
        private void OnHScrollBarScroll(object sender, ScrollEventArgs e)
        {
            m_GridAreaControl.ApplyScrollValue(true, m_HrzntlScrollBar.Minimum, m_HrzntlScrollBar.Maximum, m_HrzntlScrollBar.Value);

            // この処理が無いと, 列幅調整の直後は画面が更新されない
            m_GridAreaControl.Invalidate();
        }

        /// <summary>
        /// Vertical counterpart of the handler above, with false marking the vertical axis.
        /// </summary>
        private void OnVScrollBarScroll(object sender, ScrollEventArgs e)
        {
            m_GridAreaControl.ApplyScrollValue(false, m_VrtclScrollBar.Minimum, m_VrtclScrollBar.Maximum, m_VrtclScrollBar.Value);

            // この処理が無いと, 行高さ調整の直後は画面が更新されない
            m_GridAreaControl.Invalidate();
        }

        /// <summary>
        /// Steps the vertical bar by cnScrollBarMoveThresholdByMouseWheel in the wheel's direction
        /// and clamps it to the bar's range. It then pushes the new value to the grid itself,
        /// because assigning Value does not raise Scroll. A zero delta counts as downward, and the
        /// method always returns true.
        /// </summary>
        private bool ChangeVerticalScrollLocationByMiddleButtonScroll(int nDelta)
        {
            if (nDelta <= 0)
            {
                // スクロールボールを下方向に回した -> スクロールバーの値（つまり上下位置）を増加させる
                int nTempIncreasedScrollValue = m_VrtclScrollBar.Value + cnScrollBarMoveThresholdByMouseWheel;
                // <= でないと, 一番下の1段階の移動ができない
                if (nTempIncreasedScrollValue <= m_VrtclScrollBar.Maximum)
                {
                    m_VrtclScrollBar.Value = nTempIncreasedScrollValue;
                }
                else
                {
                    // For example, with Value 95 and Maximum 100, 105 is past the end, so the bar
                    // lands exactly on 100; an out-of-range assignment would make ScrollBar.Value
                    // throw.
                    m_VrtclScrollBar.Value = m_VrtclScrollBar.Maximum;
                }
            }
            else
            {
                // スクロールボールを上方向に回した -> スクロールバーの値（つまり上下位置）を減少させる
                int nTempDecreasedScrollValue = m_VrtclScrollBar.Value - cnScrollBarMoveThresholdByMouseWheel;
                if (nTempDecreasedScrollValue > m_VrtclScrollBar.Minimum)
                {
                    m_VrtclScrollBar.Value = nTempDecreasedScrollValue;
                }
                else
                {
                    // For example, with Value 5 and Minimum 0, -5 falls here and becomes 0. A
                    // result exactly equal to Minimum also takes this branch, with the same
                    // outcome.
                    m_VrtclScrollBar.Value = m_VrtclScrollBar.Minimum;
                }
            }

            // Without this call the bar would move but the grid would keep its old position, since
            // a change to Value made in code raises no Scroll event.
            m_GridAreaControl.ApplyScrollValue(false, m_VrtclScrollBar.Minimum, m_VrtclScrollBar.Maximum, m_VrtclScrollBar.Value);

            m_GridAreaControl.Invalidate();

            return true;
        }

        #region override function

        /// <summary>
        /// The three layout calls read the visibility flags as they stood before this resize. The
        /// flags are refreshed only after them, and only then do they set each bar's Visible.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            // 画面サイズが変更されたら, 本クラスコントローラ情報の初期化を行う

            base.OnResize(e);

            UpdateGridAreaSize();
            UpdateHorizontalScrollBarLocationAndSize();
            UpdateVerticalScrollBarLocationAndSize();
            UpdateScrollBarRelatedBoolValues();

            m_HrzntlScrollBar.Visible = m_bDoShowHorizontalScrollBar;
            m_VrtclScrollBar.Visible = m_bDoShowVerticalScrollBar;

            m_GridAreaControl.Invalidate();
            m_HrzntlScrollBar.Invalidate();
            m_VrtclScrollBar.Invalidate();
        }

        /// <summary>
        /// Lets the grid act on a key before normal key processing, reading the Ctrl state from the
        /// static ModifierKeys, then syncs both bars to the grid's new position. Exceptions are
        /// shown in a message box and swallowed, unlike the public setters, which rethrow.
        /// </summary>
        protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
        {
            try
            {
                base.OnPreviewKeyDown(e);

                // 本クラスコントローラのOnKeyDown関数で同じ処理を行う場合は, この関数が早期return
                if (!m_bDoUsePreviewKeyDown) { return; }

                bool bIsCtrlKeyPushedDown = (ModifierKeys & Keys.Control) == Keys.Control;

                m_GridAreaControl.OnPreviewKeyDown(e.KeyCode, bIsCtrlKeyPushedDown);

                // The grid may have changed its left column or top row in response to the key;
                // these calls read its position ratios back into the bars.
                UpdateHorizontalScrollBarLocation();
                UpdateVerticalScrollBarLocation();

                m_GridAreaControl.Invalidate();
                m_HrzntlScrollBar.Invalidate();
                m_VrtclScrollBar.Invalidate();
            }
            catch (Exception ex)
            {
                MessageBox.Show("<MyDataGridView::OnPreviewKeyDown>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);
            }
        }

        /// <summary>
        /// Does not check DoUsePreviewKeyDown; it forwards every KeyDown it receives and does not
        /// resync the scroll bars. Errors are shown and swallowed.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            try
            {
                base.OnKeyDown(e);

                m_GridAreaControl.OnKeyDown(e.KeyCode);
            }
            catch (Exception ex)
            {
                MessageBox.Show("<MyDataGridView::OnKeyDown>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);
            }
        }


        /// <summary>
        /// Forwards key releases to the grid; as in OnKeyDown, errors are shown and swallowed.
        /// </summary>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            try
            {
                base.OnKeyUp(e);

                m_GridAreaControl.OnKeyUp(e.KeyCode);
            }
            catch (Exception ex)
            {
                MessageBox.Show("<MyDataGridView::OnKeyUp>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);
            }
        }

        /// <summary>
        /// Each wheel event moves the vertical bar by a fixed step, whatever the delta's size.
        /// Because the helper always returns true, Refresh then repaints the control and its
        /// children at once.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);

            if (ChangeVerticalScrollLocationByMiddleButtonScroll(e.Delta)) { Refresh(); }
        }

        #endregion

        /// <summary>
        /// Maps the grid's horizontal position ratio linearly into the bar's range. For example,
        /// Minimum 0, Maximum 100 and a ratio of 0.375 give 37.5, which the int cast truncates to
        /// 37. A ratio outside [0, 1] is not clamped; it resets the bar to Minimum.
        /// </summary>
        public void UpdateHorizontalScrollBarLocation()
        {
            float fScrollBarLocationRatio = m_GridAreaControl.GetCurrentScrollBarLocationRatio(true);
            float fMinimum = m_HrzntlScrollBar.Minimum;
            float fMaximum = m_HrzntlScrollBar.Maximum;

            if (fScrollBarLocationRatio >= 0f && fScrollBarLocationRatio <= 1f)
            {
                // [0, 1]に正規化された数値を, 使用中スクロールバー値変化幅に比例付けする
                m_HrzntlScrollBar.Value = (int)(fMinimum + ((fMaximum - fMinimum) * fScrollBarLocationRatio));
            }
            else
            {
                m_HrzntlScrollBar.Value = (int)fMinimum;
            }
        }

        /// <summary>
        /// Vertical counterpart: the same mapping and the same fallback to Minimum, with false
        /// selecting the vertical ratio.
        /// </summary>
        public void UpdateVerticalScrollBarLocation()
        {
            float fScrollBarLocationRatio = m_GridAreaControl.GetCurrentScrollBarLocationRatio(false);
            float fMinimum = m_VrtclScrollBar.Minimum;
            float fMaximum = m_VrtclScrollBar.Maximum;

            if (fScrollBarLocationRatio >= 0f && fScrollBarLocationRatio <= 1f)
            {
                // [0, 1]に正規化された数値を, 使用中スクロールバー値変化幅に比例付けする
                m_VrtclScrollBar.Value = (int)(fMinimum + ((fMaximum - fMinimum) * fScrollBarLocationRatio));
            }
            else
            {
                m_VrtclScrollBar.Value = (int)fMinimum;
            }
        }

        /// <summary>
        /// DeleteColumns and DeleteThisColumn call this after a successful delete to reset the
        /// grid's home position.
        /// </summary>
        public void InitializeColumnAndRowInfo()
        {
            m_GridAreaControl.InitializeColumnAndRowInfo();
        }

        /// <summary>
        /// Pattern shared by the wrappers below: the call is forwarded, any exception is shown in a
        /// message box and then rethrown with a bare throw, so the caller still receives the same
        /// exception and stack trace.
        /// </summary>
        public void SetCellValue(int nCol, int nRow, string strValue)
        {
            try
            {
                m_GridAreaControl.SetCellValue(nCol, nRow, strValue);
            }
            catch (Exception ex)
            {
                MessageBox.Show("<MyDataGridView::SetCellValue>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);

                throw;
            }
        }

        public void SetSpecialColWidth(int nColID, int nWidth)
        {
            try
            {
                m_GridAreaControl.SetSpecialColWidth(nColID, nWidth);
            }
            catch (Exception ex)
            {
                MessageBox.Show("<MyDataGridView::SetSpecialColWidth>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);

                throw;
            }
        }

        public void SetSpecialRowHeight(int nRowID, int nHeight)
        {
            try
            {
                m_GridAreaControl.SetSpecialRowHeight(nRowID, nHeight);
            }
            catch (Exception ex)
            {
                MessageBox.Show("<MyDataGridView::SetSpecialRowHeight>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);

                throw;
            }
        }

        /// <summary>
        /// The index checks run outside the try, so a bad index reaches the caller as
        /// ArgumentOutOfRangeException with no message box. Each index may range from -1 to Count -
        /// 1, but the pair (-1, -1) is refused. For example, with ColCount 5, nColID 5 throws,
        /// while nColID -1 with nRowID 2 is passed on.
        /// </summary>
        public void SetSpecialCellForeColor(int nColID, int nRowID, Color color)
        {
            if (nColID < -1 || nColID >= m_GridAreaControl.ColCount)
            {
                throw new ArgumentOutOfRangeException("nColID", "Invalid index detected");
            }

            if (nRowID < -1 || nRowID >= m_GridAreaControl.RowCount)
            {
                throw new ArgumentOutOfRangeException("nRowID", "Invalid index detected");
            }

            if (nColID == -1 && nRowID == -1)
            {
                throw new ArgumentOutOfRangeException("nColID & nRowID", "Invalid indices detected");
            }

            try
            {
                m_GridAreaControl.SetSpecialCellForeColor(nColID, nRowID, color);
            }
            catch (Exception ex)
            {
                MessageBox.Show("<MyDataGridView::SetSpecialCellForeColor>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);

                throw;
            }
        }

        /// <summary>
        /// Same validation and error handling as SetSpecialCellForeColor; only the grid method
        /// called differs.
        /// </summary>
        public void SetSpecialCellSelectionForeColor(int nColID, int nRowID, Color color)
        {
            if (nColID < -1 || nColID >= m_GridAreaControl.ColCount)
            {
                throw new ArgumentOutOfRangeException("nColID", "Invalid index detected");
            }

            if (nRowID < -1 || nRowID >= m_GridAreaControl.RowCount)
            {
                throw new ArgumentOutOfRangeException("nRowID", "Invalid index detected");
            }

            if (nColID == -1 && nRowID == -1)
            {
                throw new ArgumentOutOfRangeException("nColID & nRowID", "Invalid indices detected");
            }

            try
            {
                m_GridAreaControl.SetSpecialCellSelectionForeColor(nColID, nRowID, color);
            }
            catch (Exception ex)
            {
                MessageBox.Show("<MyDataGridView::SetSpecialCellSelectionForeColor>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);

                throw;
            }
        }

        /// <summary>
        /// Same validation and error handling as SetSpecialCellForeColor, forwarding the background
        /// colour.
        /// </summary>
        public void SetSpecialCellBackColor(int nColID, int nRowID, Color color)
        {
            if (nColID < -1 || nColID >= m_GridAreaControl.ColCount)
            {
                throw new ArgumentOutOfRangeException("nColID", "Invalid index detected");
            }

            if (nRowID < -1 || nRowID >= m_GridAreaControl.RowCount)
            {
                throw new ArgumentOutOfRangeException("nRowID", "Invalid index detected");
            }

            if (nColID == -1 && nRowID == -1)
            {
                throw new ArgumentOutOfRangeException("nColID & nRowID", "Invalid indices detected");
            }

            try
            {
                m_GridAreaControl.SetSpecialCellBackColor(nColID, nRowID, color);
            }
            catch (Exception ex)
            {
                MessageBox.Show("<MyDataGridView::SetSpecialCellBackColor>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);

                throw;
            }
        }

        /// <summary>
        /// Same validation and error handling as SetSpecialCellForeColor, forwarding the selection
        /// background colour.
        /// </summary>
        public void SetSpecialCellSelectionBackColor(int nColID, int nRowID, Color color)
        {
            if (nColID < -1 || nColID >= m_GridAreaControl.ColCount)
            {
                throw new ArgumentOutOfRangeException("nColID", "Invalid index detected");
            }

            if (nRowID < -1 || nRowID >= m_GridAreaControl.RowCount)
            {
                throw new ArgumentOutOfRangeException("nRowID", "Invalid index detected");
            }

            if (nColID == -1 && nRowID == -1)
            {
                throw new ArgumentOutOfRangeException("nColID & nRowID", "Invalid indices detected");
            }

            try
            {
                m_GridAreaControl.SetSpecialCellSelectionBackColor(nColID, nRowID, color);
            }
            catch (Exception ex)
            {
                MessageBox.Show("<MyDataGridView::SetSpecialCellSelectionBackColor>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);

                throw;
            }
        }

        /// <summary>
        /// Same validation and error handling as SetSpecialCellForeColor, forwarding the alignment
        /// value unchanged.
        /// </summary>
        public void SetSpecialCellAlignment(int nColID, int nRowID, DataGridViewContentAlignment alignment)
        {
            if (nColID < -1 || nColID >= m_GridAreaControl.ColCount)
            {
                throw new ArgumentOutOfRangeException("nColID", "Invalid index detected");
            }

            if (nRowID < -1 || nRowID >= m_GridAreaControl.RowCount)
            {
                throw new ArgumentOutOfRangeException("nRowID", "Invalid index detected");
            }

            if (nColID == -1 && nRowID == -1)
            {
                throw new ArgumentOutOfRangeException("nColID & nRowID", "Invalid indices detected");
            }

            try
            {
                m_GridAreaControl.SetSpecialCellAlignment(nColID, nRowID, alignment);
            }
            catch (Exception ex)
            {
                MessageBox.Show("<MyDataGridView::SetSpecialCellAlignment>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);

                throw;
            }
        }

        /// <summary>
        /// Uses the same range checks as the other per-cell setters, but has no (-1, -1) check, so
        /// that pair reaches the grid.
        /// </summary>
        public void SetSpecialCellReadOnly(int nColID, int nRowID, bool bIsReadOnly)
        {
            if (nColID < -1 || nColID >= m_GridAreaControl.ColCount)
            {
                throw new ArgumentOutOfRangeException("nColID", "Invalid index detected");
            }

            if (nRowID < -1 || nRowID >= m_GridAreaControl.RowCount)
            {
                throw new ArgumentOutOfRangeException("nRowID", "Invalid index detected");
            }

            try
            {
                m_GridAreaControl.SetSpecialCellReadOnly(nColID, nRowID, bIsReadOnly);
            }
            catch (Exception ex)
            {
                MessageBox.Show("<MyDataGridView::SetSpecialCellReadOnly>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);

                throw;
            }
        }

        /// <summary>
        /// Validated like the colour setters; the font name, size and style go to the grid
        /// unchanged.
        /// </summary>
        public void SetSpecialCellFont(int nColID, int nRowID, string strName, float fSize, FontStyle fontStyle)
        {
            if (nColID < -1 || nColID >= m_GridAreaControl.ColCount)
            {
                throw new ArgumentOutOfRangeException("nColID", "Invalid index detected");
            }

            if (nRowID < -1 || nRowID >= m_GridAreaControl.RowCount)
            {
                throw new ArgumentOutOfRangeException("nRowID", "Invalid index detected");
            }

            if (nColID == -1 && nRowID == -1)
            {
                throw new ArgumentOutOfRangeException("nColID & nRowID", "Invalid indices detected");
            }

            try
            {
                m_GridAreaControl.SetSpecialCellFont(nColID, nRowID, strName, fSize, fontStyle);
            }
            catch (Exception ex)
            {
                MessageBox.Show("<MyDataGridView::SetSpecialCellFont>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);

                throw;
            }
        }

        /// <summary>
        /// Validated like the colour setters; the style object reference is passed to the grid as
        /// given.
        /// </summary>
        public void SetSpecialCellStyle(int nColID, int nRowID, DataGridViewCellStyle cellStyle)
        {
            if (nColID < -1 || nColID >= m_GridAreaControl.ColCount)
            {
                throw new ArgumentOutOfRangeException("nColID", "Invalid index detected");
            }

            if (nRowID < -1 || nRowID >= m_GridAreaControl.RowCount)
            {
                throw new ArgumentOutOfRangeException("nRowID", "Invalid index detected");
            }

            if (nColID == -1 && nRowID == -1)
            {
                throw new ArgumentOutOfRangeException("nColID & nRowID", "Invalid indices detected");
            }

            try
            {
                m_GridAreaControl.SetSpecialCellStyle(nColID, nRowID, cellStyle);
            }
            catch (Exception ex)
            {
                MessageBox.Show("<MyDataGridView::SetSpecialCellStyle>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);

                throw;
            }
        }

        /// <summary>
        /// Validated like the colour setters; both drawing flags are forwarded unchanged.
        /// </summary>
        public void SetSpecialCellBorderDrawingType(int nColID, int nRowID, bool bDoDrawBottom, bool bDoDrawRight)
        {
            if (nColID < -1 || nColID >= m_GridAreaControl.ColCount)
            {
                throw new ArgumentOutOfRangeException("nColID", "Invalid index detected");
            }

            if (nRowID < -1 || nRowID >= m_GridAreaControl.RowCount)
            {
                throw new ArgumentOutOfRangeException("nRowID", "Invalid index detected");
            }

            if (nColID == -1 && nRowID == -1)
            {
                throw new ArgumentOutOfRangeException("nColID & nRowID", "Invalid indices detected");
            }

            try
            {
                m_GridAreaControl.SetSpecialCellBorderDrawingType(nColID, nRowID, bDoDrawBottom, bDoDrawRight);
            }
            catch (Exception ex)
            {
                MessageBox.Show("<MyDataGridView::SetSpecialCellBorderDrawingType>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);

                throw;
            }
        }

        /// <summary>
        /// Copies the grid's current position ratios into both bars, horizontal first. If the
        /// horizontal ratio is outside [0, 1], the method returns before touching the vertical bar
        /// or repainting. If only the vertical ratio is out of range, the horizontal bar has
        /// already moved but nothing is invalidated. An out-of-range ratio leaves a bar where it is
        /// instead of resetting it to Minimum.
        /// </summary>
        public void OnLeftMouseDrag(int X, int Y)
        {
            try
            {
                float fScrollBarLocationRatio = m_GridAreaControl.GetCurrentScrollBarLocationRatio(true);

                if (fScrollBarLocationRatio < 0f || fScrollBarLocationRatio > 1f) { return; }

                float fMinimum = m_HrzntlScrollBar.Minimum;
                float fMaximum = m_HrzntlScrollBar.Maximum;

                m_HrzntlScrollBar.Value = (int)(fMinimum + ((fMaximum - fMinimum) * fScrollBarLocationRatio));

                fScrollBarLocationRatio = m_GridAreaControl.GetCurrentScrollBarLocationRatio(false);

                if (fScrollBarLocationRatio < 0f || fScrollBarLocationRatio > 1f) { return; }

                fMinimum = m_VrtclScrollBar.Minimum;
                fMaximum = m_VrtclScrollBar.Maximum;

                m_VrtclScrollBar.Value = (int)(fMinimum + ((fMaximum - fMinimum) * fScrollBarLocationRatio));

                m_GridAreaControl.Invalidate();
                m_HrzntlScrollBar.Invalidate();
                m_VrtclScrollBar.Invalidate();
            }
            catch (Exception ex)
            {
                MessageBox.Show("<MyDataGridView::OnLeftMouseDrag>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);

                throw;
            }
        }

        /// <summary>
        /// All four indices must lie between 0 and Count - 1, and start may not exceed end on
        /// either axis, so start equal to end passes. Index -1 is not accepted here, unlike in the
        /// per-cell setters. The bool result comes from the grid.
        /// </summary>
        public bool MergeMultipleCells(int nStartColID, int nEndColID, int nStartRowID, int nEndRowID)
        {
            if (nStartColID < 0 || nStartColID >= m_GridAreaControl.ColCount)
            {
                throw new ArgumentOutOfRangeException("nStartColID", "Invalid index detected");
            }

            if (nEndColID < 0 || nEndColID >= m_GridAreaControl.ColCount)
            {
                throw new ArgumentOutOfRangeException("nEndColID", "Invalid index detected");
            }

            if (nStartRowID < 0 || nStartRowID >= m_GridAreaControl.RowCount)
            {
                throw new ArgumentOutOfRangeException("nStartRowID", "Invalid index detected");
            }

            if (nEndRowID < 0 || nEndRowID >= m_GridAreaControl.RowCount)
            {
                throw new ArgumentOutOfRangeException("nEndRowID", "Invalid index detected");
            }

            if (nStartColID > nEndColID)
            {
                throw new ArgumentOutOfRangeException("nStartColID & nEndColID", "Invalid indices detected");
            }

            if (nStartRowID > nEndRowID)
            {
                throw new ArgumentOutOfRangeException("nStartRowID & nEndRowID", "Invalid indices detected");
            }

            try
            {
                return m_GridAreaControl.MergeMultipleCells(nStartColID, nEndColID, nStartRowID, nEndRowID);
            }
            catch (Exception ex)
            {
                MessageBox.Show("<MyDataGridView::MergeMultipleCells>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);

                throw;
            }
        }

        /// <summary>
        /// Identifies the merged block only by its start cell; only its bounds are checked here,
        /// and the bool result comes from the grid.
        /// </summary>
        public bool ClearMergedCells(int nStartColID, int nStartRowID)
        {
            if (nStartColID < 0 || nStartColID >= m_GridAreaControl.ColCount)
            {
                throw new ArgumentOutOfRangeException("nStartColID", "Invalid index detected");
            }

            if (nStartRowID < 0 || nStartRowID >= m_GridAreaControl.RowCount)
            {
                throw new ArgumentOutOfRangeException("nStartRowID", "Invalid index detected");
            }

            try
            {
                return m_GridAreaControl.ClearMergedCells(nStartColID, nStartRowID);
            }
            catch (Exception ex)
            {
                MessageBox.Show("<MyDataGridView::ClearMergedCells>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);

                throw;
            }
        }

        /// <summary>
        /// Recomputes the visibility flags first and applies them to Visible, then sizes the grid
        /// area and places the bars, so every step sees the same decision. This is the reverse of
        /// OnResize's order.
        /// </summary>
        public void InitializeControlSizeInfo()
        {
            UpdateScrollBarRelatedBoolValues();

            m_HrzntlScrollBar.Visible = m_bDoShowHorizontalScrollBar;
            m_VrtclScrollBar.Visible = m_bDoShowVerticalScrollBar;

            UpdateGridAreaSize();
            UpdateHorizontalScrollBarLocationAndSize();
            UpdateVerticalScrollBarLocationAndSize();

            m_GridAreaControl.Invalidate();
        }

        /// <summary>
        /// Forwards only; any width change the grid makes does not re-run InitializeControlSizeInfo
        /// here.
        /// </summary>
        public void AdjustColWidthsAutomatically()
        {
            try
            {
                m_GridAreaControl.AdjustColWidthsAutomatically();
            }
            catch (Exception ex)
            {
                MessageBox.Show("<MyDataGridView::AdjustColWidthsAutomatically>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);

                throw;
            }
        }

        /// <summary>
        /// Forwards only; any height change the grid makes does not re-run
        /// InitializeControlSizeInfo here.
        /// </summary>
        public void AdjustRowHeightsAutomatically()
        {
            try
            {
                m_GridAreaControl.AdjustRowHeightsAutomatically();
            }
            catch (Exception ex)
            {
                MessageBox.Show("<MyDataGridView::AdjustRowHeightsAutomatically>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);

                throw;
            }
        }

        /// <summary>
        /// Builds the event args with the column first, then the row, matching the
        /// DataGridViewCellEventArgs constructor; nothing is raised when no handler is attached.
        /// </summary>
        public void InitiateCellMouseDownEvent(int nCol, int nRow)
        {
            if (CellMouseDown != null)
            {
                DataGridViewCellEventArgs args = new DataGridViewCellEventArgs(nCol, nRow);
                CellMouseDown(this, args);
            }
        }

        /// <summary>
        /// Same pattern as InitiateCellMouseDownEvent, raising CellMouseUp.
        /// </summary>
        public void InitiateCellMouseUpEvent(int nCol, int nRow)
        {
            if (CellMouseUp != null)
            {
                DataGridViewCellEventArgs args = new DataGridViewCellEventArgs(nCol, nRow);
                CellMouseUp(this, args);
            }
        }

        /// <summary>
        /// Same pattern as InitiateCellMouseDownEvent, raising CellEndEdit.
        /// </summary>
        public void InitiateCellEndEditEvent(int nCol, int nRow)
        {
            if (CellEndEdit != null)
            {
                DataGridViewCellEventArgs args = new DataGridViewCellEventArgs(nCol, nRow);
                CellEndEdit(this, args);
            }
        }

        /// <summary>
        /// Both indices are passed by ref so the grid can write the current cell into them
        /// alongside its bool result. This method and the read and selection accessors below have
        /// no try or index checks, so any exception from the grid reaches the caller directly.
        /// </summary>
        public bool GetCurrentCellIndex(ref int nCol, ref int nRow)
        {
            return m_GridAreaControl.GetCurrentCellIndex(ref nCol, ref nRow);
        }

        public string GetCellValue(int nCol, int nRow)
        {
            return m_GridAreaControl.GetCellValue(nCol, nRow);
        }

        public string GetDirtyValue()
        {
            return m_GridAreaControl.GetDirtyValue();
        }

        public bool IsThisCellSelected(int nCol, int nRow)
        {
            return m_GridAreaControl.IsThisCellSelected(nCol, nRow);
        }

        public void SelectThisCell(int nCol, int nRow)
        {
            m_GridAreaControl.SelectThisCell(nCol, nRow);
        }

        public void DeselectAllCells()
        {
            m_GridAreaControl.DeselectAllCells();
        }

        /// <summary>
        /// Forwards only; the bars are not resynced here, so a caller can follow up with
        /// UpdateHorizontalScrollBarLocation and UpdateVerticalScrollBarLocation.
        /// </summary>
        public void AdjustCurrentLeftOrTopCellToThisCell(int nCol, int nRow)
        {
            m_GridAreaControl.AdjustCurrentLeftOrTopCellToThisCell(nCol, nRow);
        }

        /// <summary>
        /// Sets Value to 0 directly, without ApplyScrollValue or Invalidate, so this call does not
        /// change the grid's position.
        /// </summary>
        public void MoveScrollBarToMinimum(bool bIsHorizontal)
        {
            if (bIsHorizontal)
            {
                m_HrzntlScrollBar.Value = 0;
            }
            else
            {
                m_VrtclScrollBar.Value = 0;
            }
        }

        /// <summary>
        /// Re-initialisation runs only when the grid reports a successful delete; on false the
        /// method returns without touching the layout.
        /// </summary>
        public void DeleteColumns(int nStartColID, int nEndColID)
        {
            if (!m_GridAreaControl.DeleteColumns(nStartColID, nEndColID)) { return; }

            // 以下のホームポジションの初期化が必要となる(しないとバグる)
            InitializeColumnAndRowInfo();

            InitializeControlSizeInfo();
        }

        /// <summary>
        /// Passing false lets a caller delete several columns and then run
        /// InitializeColumnAndRowInfo and InitializeControlSizeInfo once afterwards; either way,
        /// the return value reports the grid's success.
        /// </summary>
        public bool DeleteThisColumn(int nColID, bool bDoInitializeColumnAndSizeInfo)
        {
            if (!m_GridAreaControl.DeleteThisColumn(nColID)) { return false; }

            if (bDoInitializeColumnAndSizeInfo)
            {
                // 以下のホームポジションの初期化が必要となる(しないとバグる)
                InitializeColumnAndRowInfo();

                InitializeControlSizeInfo();
            }

            return true;
        }

        /// <summary>
        /// Forwarded unchanged; no repaint is requested here.
        /// </summary>
        public void ClearTextModification()
        {
            m_GridAreaControl.ClearTextModification();
        }
    }
}
