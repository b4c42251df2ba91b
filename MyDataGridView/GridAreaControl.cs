using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Text;

namespace MyDataGridView
{
    //The MyDataGridView class consists of three classes internally: 
    //  GridAreaControl (or System.Windows.Forms.Control), HScrollBar (or System.Windows.Forms.HScrollBar), and VScrollBar (or System.Windows.Forms.VScrollBar).
    //The GridAreaControl class handles most of grid processes.
    public class GridAreaControl : Control
    {
        #region Member Variables

        //Constant members
        private const int cnCellDetectionThreshold = 3;
        private const int cnDraggingEdgeMarkerLength = 30;
        private const int cnDraggingEdgeMarkerLineWidth = 4;
        private const int cnDraggingEdgeMarkerArrowEdgeX = 6;
        private const int cnDraggingEdgeMarkerArrowEdgeY = 6;

        //Column and row information
        protected int m_nColCount, m_nRowCount;
        protected int m_nFixedColCount, m_nFixedRowCount;

        //Displayed cell information
        protected Dictionary<int, int> m_SpecialColWidthDic, m_SpecialRowHeightDic;
        protected int[] m_ColLeftXArray, m_RowTopYArray;
        protected int m_nDefaultCellWidth, m_nDefaultCellHeight;
        protected DataGridViewCellStyle m_DefaultCellStyle;

        //Row, column and cell resizing
        protected bool m_bDoAllowColmnResize, m_bDoAllowRowResize;
        protected int m_nDraggingEdgeColIndex;  //Indicates the column index when the edge of the column has been read so that it can be resized by a user dragging or double clicking
        protected int m_nDraggingEdgeRowIndex;  //Indicates the row index when the edge of the row has been read so that it can be resized by a user dragging or double clicking
        protected bool m_bDraggingColEdge, m_bDraggingRowEdge;
        protected int m_nEdgeDraggingDistance;
        protected Color m_DraggingEdgeMarkerBackColor, m_DraggingEdgeMarkerEdgeColor;
        protected Point m_CurMouseLocation;     //Indicates current mouse location while the mouse is dragging. It indicates the location of the drawing of the dragging edge marker

        //For scrolling
        protected int m_nScrollableColCount, m_nScrollableRowCount;
        protected int m_nCurLeftColIndex, m_nCurTopRowIndex;    //Indicates current displayed columns and rows if they can be displayed without scrolling
        protected int m_nHScrollBarHeight, m_nVScrollBarWidth;

        //Multi-cell selection
        protected bool m_bMultiSelect;
        protected string[] m_CurSelectedCellKeys;
        protected int m_nDragStartColIndex, m_nDragStartRowIndex;

        //Text input
        protected TextInputLib m_TextInputLib;
        protected CustomizedTextBox m_LocalTextBox;

        //For serializing the data
        protected Dictionary<string, GridAreaCell> m_CellDic;
        protected Dictionary<string, Color> m_SpecialCellForeColorDic, m_SpecialCellSelectionForeColorDic;
        protected Dictionary<string, Color> m_SpecialCellBackColorDic, m_SpecialCellSelectionBackColorDic;
        protected Dictionary<string, DataGridViewContentAlignment> m_SpecialCellAlignmentDic;
        protected Dictionary<string, bool> m_SpecialCellReadOnlyDic;
        protected Dictionary<string, Font> m_SpecialCellFontDic;

        //Cells drawing
        protected Color m_BackgroundColor, m_CellBorderColor;

        //Brush, pen and image for drawing
        protected SolidBrush m_BackgroundBrush;
        protected Pen m_CellBorderLinePen;
        protected Image m_DraggingEdgeColMarkerImage, m_DraggingEdgeRowMarkerImage;

        #endregion


        #region Constructors

        public GridAreaControl(int nHScrollBarHeight, int nVScrollBarWidth)
        {
            //Initialize the column and row information
            m_nColCount = 1;
            m_nRowCount = 1;
            m_nFixedColCount = 0;
            m_nFixedRowCount = 0;

            //Initialize the default cell information
            m_bMultiSelect = false;
            m_nDefaultCellWidth = 100;
            m_nDefaultCellHeight = 20;
            m_DefaultCellStyle = new DataGridViewCellStyle()
            {
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                BackColor = SystemColors.Window,
                Font = new Font("MS UI Gothic", 9),
                ForeColor = SystemColors.ControlText,
                SelectionBackColor = SystemColors.Highlight,
                SelectionForeColor = SystemColors.HighlightText
            };

            //Initialize the row, column and cell resizing information
            m_bDoAllowColmnResize = true;
            m_bDoAllowRowResize = true;

            //Initialize the members for scrolling
            m_nScrollableColCount = 0;
            m_nScrollableRowCount = 0;
            m_nHScrollBarHeight = nHScrollBarHeight;
            m_nVScrollBarWidth = nVScrollBarWidth;
            m_nCurLeftColIndex = 0;
            m_nCurTopRowIndex = 0;

            //Initialize the member variables for multi-cell selection
            m_CurSelectedCellKeys = null;

            //Initialize the variables for displayed cells
            m_SpecialColWidthDic = new Dictionary<int, int>();
            m_SpecialRowHeightDic = new Dictionary<int, int>();
            m_ColLeftXArray = null;     //To be initialized later
            m_RowTopYArray = null;      //To be initialized later

            //Initialize the member variables for cell dragging
            m_nDragStartColIndex = -1;
            m_nDragStartRowIndex = -1;

            //Instantiate the customized text box
            m_LocalTextBox = new CustomizedTextBox(this);
            m_LocalTextBox.Visible = false;
            Controls.Add(m_LocalTextBox);

            //Initialize the dictionary object for the special information of cells
            m_CellDic = new Dictionary<string, GridAreaCell>();
            m_SpecialCellForeColorDic = new Dictionary<string, Color>();
            m_SpecialCellSelectionForeColorDic = new Dictionary<string, Color>();
            m_SpecialCellBackColorDic = new Dictionary<string, Color>();
            m_SpecialCellSelectionBackColorDic = new Dictionary<string, Color>();
            m_SpecialCellAlignmentDic = new Dictionary<string, DataGridViewContentAlignment>();
            m_SpecialCellReadOnlyDic = new Dictionary<string, bool>();
            m_SpecialCellFontDic = new Dictionary<string, Font>();

            //Initialize the information for cell drawing
            m_BackgroundColor = Color.LightGray;
            m_CellBorderColor = Color.Gray;

            //Initialize the member variable for row edge dragging
            m_nDraggingEdgeColIndex = -1;
            m_nDraggingEdgeRowIndex = -1;
            m_bDraggingColEdge = false;
            m_bDraggingRowEdge = false;
            m_nEdgeDraggingDistance = 0;
            m_DraggingEdgeMarkerBackColor = Color.Ivory;
            m_DraggingEdgeMarkerEdgeColor = Color.Black;
            m_CurMouseLocation = new Point();

            //Prepare the memeber value for cell editing
            m_TextInputLib = new TextInputLib(this, m_LocalTextBox);

            //Initialize the member variable for drawing
            InitializeMemberValuesForDrawing();

            //To reduce flickering
            this.DoubleBuffered = true;
        }

        #endregion


        #region Properties

        public int ColCount
        {
            get
            {
                return m_nColCount;
            }
            set
            {
                if (value <= 0)
                {
                    throw new ArgumentOutOfRangeException("ColCount");
                }
                m_nColCount = value;

                //Initialize the related arrays
                InitializeColLeftXArray();
            }
        }

        public int RowCount
        {
            get
            {
                return m_nRowCount;
            }
            set
            {
                if (value <= 0)
                {
                    throw new ArgumentOutOfRangeException("RowCount");
                }
                m_nRowCount = value;

                //Initialize the related arrays
                InitializeRowTopYArray();
            }
        }

        public int FixedColCount
        {
            get
            {
                return m_nFixedColCount;
            }
            set
            {
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("FixedColCount");
                }
                m_nFixedColCount = value;
            }
        }

        public int FixedRowCount
        {
            get
            {
                return m_nFixedRowCount;
            }
            set
            {
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("FixedRowCount");
                }
                m_nFixedRowCount = value;
            }
        }

        public bool MultiSelect
        {
            get
            {
                return m_bMultiSelect;
            }
            set
            {
                m_bMultiSelect = value;
            }
        }

        public int DefaultCellWidth
        {
            get
            {
                return m_nDefaultCellWidth;
            }
            set
            {
                m_nDefaultCellWidth = value;
            }
        }

        public int DefaultCellHeight
        {
            get
            {
                return m_nDefaultCellHeight;
            }
            set
            {
                m_nDefaultCellHeight = value;
            }
        }

        public DataGridViewCellStyle DefaultCellStyle
        {
            get
            {
                return m_DefaultCellStyle;
            }
            set
            {
                m_DefaultCellStyle = value;
            }
        }

        public bool DoAllowColmnResize
        {
            get
            {
                return m_bDoAllowColmnResize;
            }
            set
            {
                m_bDoAllowColmnResize = value;
            }
        }

        public bool DoAllowRowResize
        {
            get
            {
                return m_bDoAllowRowResize;
            }
            set
            {
                m_bDoAllowRowResize = value;
            }
        }

        public int CurLeftColIndex
        {
            get
            {
                return m_nCurLeftColIndex;
            }
        }

        public int CurTopRowIndex
        {
            get
            {
                return m_nCurTopRowIndex;
            }
        }

        public Color BackgroundColor
        {
            get
            {
                return m_BackgroundColor;
            }
            set
            {
                m_BackgroundColor = value;

                //Initialize the member variable for drawing
                InitializeMemberValuesForDrawing();
            }
        }

        public Color CellBorderColor
        {
            get
            {
                return m_CellBorderColor;
            }
            set
            {
                m_CellBorderColor = value;

                //Initialize the member variable for drawing
                InitializeMemberValuesForDrawing();
            }
        }

        public Color DraggingEdgeMarkerBackColor
        {
            get
            {
                return m_DraggingEdgeMarkerBackColor;
            }
            set
            {
                m_DraggingEdgeMarkerBackColor = value;
            }
        }

        public Color DraggingEdgeMarkerEdgeColor
        {
            get
            {
                return m_DraggingEdgeMarkerEdgeColor;
            }
            set
            {
                m_DraggingEdgeMarkerEdgeColor = value;
            }
        }

        #endregion


        #region Private methods

        //Initialize the brush for drawing background
        private void InitializeMemberValuesForDrawing()
        {
            //The brush for the background
            m_BackgroundBrush = new SolidBrush(m_BackgroundColor);

            //The pen for drawing cell borders
            m_CellBorderLinePen = new Pen(m_CellBorderColor);

            //Create the dragging marker images
            CreateDraggingMarkerImage(true);
            CreateDraggingMarkerImage(false);
        }

        //The width of the dragging marker image
        private int GetDraggingEdgeMarkerWidth()
        {
            return (2 * 16);
        }

        //The height of the dragging marker image
        private int GetDraggingEdgeMarkerHeight()
        {
            return (2 * 7);
        }

        //Crate the dragging marker image and store it in the memeber variable
        private void CreateDraggingMarkerImage(bool bForColumn)
        {
            //Allocate the memory for the image
            if(bForColumn)
            {
                m_DraggingEdgeColMarkerImage = new Bitmap(100, 100);
            }
            else
            {
                m_DraggingEdgeRowMarkerImage = new Bitmap(100, 100);
            }

            //Initialize the size of the image
            float fImageWidth = GetDraggingEdgeMarkerWidth();
            float fImageHeight = GetDraggingEdgeMarkerHeight();

            //Get the graphics object for drawing the image
            Graphics g;
            if(bForColumn)
            {
                g = Graphics.FromImage(m_DraggingEdgeColMarkerImage);
            }
            else
            {
                g = Graphics.FromImage(m_DraggingEdgeRowMarkerImage);
            }

            //Initialize the points of the marker polygon
            PointF[] ptArrows = new PointF[10];
            ptArrows[0] = new PointF(1, fImageHeight / 2);
            ptArrows[1] = new PointF(1 + 6, 1);
            ptArrows[2] = new PointF(1 + 6, fImageHeight / 2 - cnDraggingEdgeMarkerLineWidth / 2);
            ptArrows[3] = new PointF(fImageWidth - cnDraggingEdgeMarkerArrowEdgeX - 1, fImageHeight / 2 - cnDraggingEdgeMarkerLineWidth / 2);
            ptArrows[4] = new PointF(fImageWidth - cnDraggingEdgeMarkerArrowEdgeX - 1, 1);
            ptArrows[5] = new PointF(fImageWidth - 1, fImageHeight / 2);
            ptArrows[6] = new PointF(fImageWidth - cnDraggingEdgeMarkerArrowEdgeX - 1, fImageHeight - 1);
            ptArrows[7] = new PointF(fImageWidth - cnDraggingEdgeMarkerArrowEdgeX - 1, fImageHeight / 2 + cnDraggingEdgeMarkerLineWidth / 2);
            ptArrows[8] = new PointF(1 + cnDraggingEdgeMarkerArrowEdgeX, fImageHeight / 2 + cnDraggingEdgeMarkerLineWidth / 2);
            ptArrows[9] = new PointF(1 + cnDraggingEdgeMarkerArrowEdgeX, fImageHeight - 1);

            SolidBrush brush = new SolidBrush(m_DraggingEdgeMarkerBackColor);
            Pen pen = new Pen(m_DraggingEdgeMarkerEdgeColor);
            if(!bForColumn)     //The marker is for a row
            {
                //Rotate the transormation matrix by 90 degree
                g.ResetTransform();
                g.RotateTransform(90);
                g.TranslateTransform(fImageHeight, 0, System.Drawing.Drawing2D.MatrixOrder.Append);
            }

            //Draw the marker
            g.FillPolygon(brush, ptArrows);
            g.DrawPolygon(pen, ptArrows);

            //Dispose
            brush.Dispose();
            pen.Dispose();
            g.Dispose();
        }

        //Calculate m_nScrollableColCount
        private void InitializeScrollableColCount()
        {
            //Calculate the total cell width
            int nTotalCellWidth = GetLeftX(m_nColCount - 1, false) + GetColWidth(m_nColCount, -1, false);    //Not GetLeftX(m_nColCount) since it is beyond the available index

            //If all columns including fixed columns can be displayed in the client area
            if(m_nCurLeftColIndex == 0 && nTotalCellWidth < this.Width - m_nVScrollBarWidth)
            {
                m_nScrollableColCount = 0;
                return;
            }

            //Calculate the width of the displayable area for cells
            int nDisplayableCellWidth = this.Width - GetFixedColsTotalWidth() - m_nVScrollBarWidth;

            //Starting from the last column index to the start of the scrollable columns, determine the index of the column where the width of the displayable area overs.
            //This value is greater or equal to the last column index
            int nOverLastCol = -1;
            int nColsWidth = 0;
            for(int j = m_nColCount - 1; j >= m_nFixedColCount; j--)
            {
                //Accumulate the width of columns
                nColsWidth += GetColWidth(j, -1, false);

                //If the width has reached to the width of the displayable width
                if(nColsWidth >= nDisplayableCellWidth)
                {
                    nOverLastCol = j;
                    break;
                }
            }
            if(nOverLastCol == -1)      //It should not be
            {
                nOverLastCol = m_nColCount - 1;
            }

            //Calculate the total count of the columns which can be displayed in the client area with scrolling columns from the right.
            m_nScrollableColCount = nOverLastCol - m_nFixedColCount;
        }

        //Calculate m_nScrollableRowCount
        private void InitializeScrollableRowCount()
        {
            //Calculate the total cell height
            int nTotalCellHeight = GetTopY(m_nRowCount - 1, false) + GetRowHeight(m_nRowCount, -1, false);    //Not GetTopY(m_nRowCount) since it is beyond the available index

            //If all rows including fixed rows can be displayed in the client area
            if(m_nCurTopRowIndex == 0 && nTotalCellHeight < this.Height - m_nHScrollBarHeight)
            {
                m_nScrollableRowCount = 0;
                return;
            }

            //Calculate the height of the displayable area for cells
            int nDisplayableCellHeight = this.Height - GetFixedRowsTotalHeight() - m_nHScrollBarHeight;

            //Starting from the last row index to the start of the scrollable rows, determine the index of the row where the height of the displayable area overs.
            //This value is greater or equal to the last row index
            int nOverLastRow = -1;
            int nRowsHeight = 0;
            for(int j = m_nRowCount - 1; j >= m_nFixedRowCount; j--)
            {
                //Accumulate the height of rows
                nRowsHeight += GetRowHeight(j, -1, false);

                //If the height has reached to the height of the displayable height
                if(nRowsHeight >= nDisplayableCellHeight)
                {
                    nOverLastRow = j;
                    break;
                }
            }
            if(nOverLastRow == -1)      //It should not be
            {
                nOverLastRow = m_nRowCount - 1;
            }

            //Calculate the total count of the rows which can be displayed in the client area with scrolling rows from the bottom.
            m_nScrollableRowCount = nOverLastRow - m_nFixedRowCount;
        }

        //Check if the cell can be specified as the dragging edge when it has been merged.
        private bool DoAdjustColumnDraggingForWidthCalculation(int nCol, int nRow, bool bIsMergeParentCell)
        {
            //If there is no special dragging
            if(m_bDraggingColEdge == false)
            {
                return false;
            }

            //If the cell is not a merge parent
            if(bIsMergeParentCell == false)
            {
                if(nCol == m_nDraggingEdgeColIndex)
                {
                    return true;
                }
            }
            else    //If the cell is a merge parent
            {
                string strCell = GetKeyFromCellIndices(nCol, nRow);
                GridAreaCell cell = m_CellDic[strCell];

                //If the range of the merged cell contains the column
                if(nCol <= m_nDraggingEdgeColIndex && (nCol + cell.MergedColCount - 1) >= m_nDraggingEdgeColIndex)
                {
                    return true;
                }
            }

            return false;
        }

        //Check if the cell can be specified as the dragging edge when it has been merged.
        private bool DoAdjustRowDraggingForWidthCalculation(int nCol, int nRow, bool bIsMergeParentCell)
        {
            //If there is no special dragging
            if(m_bDraggingRowEdge == false)
            {
                return false;
            }

            //If the cell is not a merge parent
            if(bIsMergeParentCell == false)
            {
                if(nRow == m_nDraggingEdgeRowIndex)
                {
                    return true;
                }
            }
            else    //If the cell is a merge parent
            {
                string strCell = GetKeyFromCellIndices(nCol, nRow);
                GridAreaCell cell = m_CellDic[strCell];

                //If the range of the merged cell contains the row
                if(nRow <= m_nDraggingEdgeRowIndex && (nRow + cell.MergedRowCount - 1) >= m_nDraggingEdgeRowIndex)
                {
                    return true;
                }
            }

            return false;
        }

        //Get a column width
        private int GetColWidth(int nCol, int nRow, bool bAdjustDragging)
        {
            //Initialize the return value
            int nWidth = 0;

            //Check if the cell is a merge cell or not
            bool bIsMergeParentCell = false;
            if(nRow != -1)
            {
                bIsMergeParentCell = IsMergeParentCell(nCol, nRow);
            }

            //If the cell is not a merge cell
            if(bIsMergeParentCell == false)
            {
                //If there is a special width for this column
                if(m_SpecialColWidthDic.ContainsKey(nCol))
                {
                    nWidth = m_SpecialColWidthDic[nCol];
                }
                else
                {
                    nWidth = m_nDefaultCellWidth;
                }
            }
            else    //If the cell is a merge cell
            {
                //Get the index of the last column of the merged column range
                string strCell = GetKeyFromCellIndices(nCol, nRow);
                GridAreaCell cell = m_CellDic[strCell];
                int nMergedRangeColEndIndex = nCol + cell.MergedColCount - 1;

                //Calculate the width
                int nLeftX = GetLeftX(nCol, false);
                int nRightX = GetLeftX(nMergedRangeColEndIndex, false);
                int nLastColumnWidth = GetColWidth(nMergedRangeColEndIndex, -1, false);
                if(nRightX > nLeftX)        //If the range exists in a single screen
                {
                    nWidth = nRightX - nLeftX + nLastColumnWidth;
                }
                else        //If the range does not exist in a single screen but two or more screens (for scrolling)
                {
                    nWidth = GetFixedColsTotalWidth() - nLeftX;
                }
            }

            //If there exists edge dragging
            if(bAdjustDragging == true)
            {
                if(DoAdjustColumnDraggingForWidthCalculation(nCol, nRow, bIsMergeParentCell))
                {
                    nWidth += m_nEdgeDraggingDistance;
                }
            }

            return nWidth;
        }

        //Get a row height
        private int GetRowHeight(int nRow, int nCol, bool bAdjustDragging)
        {
            //Initialize the return value
            int nHeight = 0;

            //Check if the cell is a merge cell or not
            bool bIsMergeParentCell = false;
            if(nCol != -1)
            {
                bIsMergeParentCell = IsMergeParentCell(nCol, nRow);
            }

            //If the cell is not a merge cell
            if(bIsMergeParentCell == false)
            {
                //If there is a special height for this row
                if(m_SpecialRowHeightDic.ContainsKey(nRow))
                {
                    nHeight = m_SpecialRowHeightDic[nRow];
                }
                else
                {
                    nHeight = m_nDefaultCellHeight;
                }
            }
            else    //If the cell is a merge cell
            {
                //Get the index of the last row of the merged row range
                string strCell = GetKeyFromCellIndices(nCol, nRow);
                GridAreaCell cell = m_CellDic[strCell];
                int nMergedRangeRowEndIndex = nRow + cell.MergedRowCount - 1;

                //Calculate the height
                int nTopY = GetTopY(nRow, false);
                int nBottomY = GetTopY(nMergedRangeRowEndIndex, false);
                int nLastRowHeight = GetRowHeight(nMergedRangeRowEndIndex, -1, false);
                if(nBottomY > nTopY)        //If the range exists in a single screen
                {
                    nHeight = nBottomY - nTopY + nLastRowHeight;
                }
                else        //If the range does not exist in a single screen but two or more screens (for scrolling)
                {
                    nHeight = GetFixedRowsTotalHeight() - nTopY;
                }
            }

            //If there exists edge dragging
            if(bAdjustDragging == true)
            {
                //Adjust the row height if the dragging edge exists
                if(DoAdjustRowDraggingForWidthCalculation(nCol, nRow, bIsMergeParentCell))
                {
                    nHeight += m_nEdgeDraggingDistance;
                }
            }

            return nHeight;
        }

        //Initialize the array indicating left X coordinate of each column.
        private void InitializeColLeftXArray()
        {
            try
            {
                if(m_nColCount == 0)
                {
                    m_ColLeftXArray = null;
                    return;
                }

                m_ColLeftXArray = new int[m_nColCount];

                //Calculate the left position of each column
                for(int j = 0; j < m_nColCount; j++)
                {
                    if(j == 0)     //Left most column
                    {
                        m_ColLeftXArray[j] = 0;
                    }
                    else
                    {
                        m_ColLeftXArray[j] = m_ColLeftXArray[j - 1] + GetColWidth(j - 1, -1, false);
                    }
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show("<GridAreaControl::InitializeColLeftXArray>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);
                throw;
            }
        }

        //Initialize the array indicating top Y coordinate of each row.
        private void InitializeRowTopYArray()
        {
            try
            {
                if(m_nRowCount == 0)
                {
                    m_RowTopYArray = null;
                    return;
                }

                m_RowTopYArray = new int[m_nRowCount];

                //Calculate the top position of each row
                for(int i = 0; i < m_nRowCount; i++)
                {
                    if(i == 0)     //Top most row
                    {
                        m_RowTopYArray[i] = 0;
                    }
                    else
                    {
                        m_RowTopYArray[i] = m_RowTopYArray[i - 1] + GetRowHeight(i - 1, -1, false);
                    }
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show("<GridAreaControl::InitializeRowTopYArray>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);
                throw;
            }
        }

        //Get a key string for a cell from its incice
        private string GetKeyFromCellIndices(int nCol, int nRow)
        {
            return (nCol.ToString() + "-" + nRow.ToString());
        }

        //Get column and row indices from a key string
        private bool GetCellIncidesFromKey(string strKey, ref int nCol, ref int nRow)
        {
            string[] strKeyValues = strKey.Split('-');
            if(strKeyValues.Length != 2)
            {
                return false;
            }

            int nValue;
            if(int.TryParse(strKeyValues[0], out nValue) == false)
            {
                return false;
            }
            else
            {
                nCol = nValue;
            }

            if(int.TryParse(strKeyValues[1], out nValue) == false)
            {
                return false;
            }
            else
            {
                nRow = nValue;
            }

            return true;
        }

        //Draw the background
        private void DrawBackground(Graphics g, Rectangle rect)
        {
            g.FillRectangle(m_BackgroundBrush, rect);
        }

        //Get the background brush for a cell which is not selected
        private SolidBrush GetNormalCellBackgroundBrush(int nCol, int nRow)
        {
            SolidBrush cellBrush;

            //Check if there is a special setting or not
            string strCell = GetKeyFromCellIndices(nCol, nRow);
            if(m_SpecialCellBackColorDic.ContainsKey(strCell))
            {
                cellBrush = new SolidBrush(m_SpecialCellBackColorDic[strCell]);
            }
            else
            {
                cellBrush = new SolidBrush(m_DefaultCellStyle.BackColor);
            }

            return cellBrush;
        }

        //Get the background brush for a cell which is selected
        private SolidBrush GetSelectedCellBackgroundBrush(int nCol, int nRow)
        {
            SolidBrush cellBrush;

            //Check if there is a special setting or not
            string strCell = GetKeyFromCellIndices(nCol, nRow);
            if(m_SpecialCellSelectionBackColorDic.ContainsKey(strCell))
            {
                cellBrush = new SolidBrush(m_SpecialCellSelectionBackColorDic[strCell]);
            }
            else
            {
                cellBrush = new SolidBrush(m_DefaultCellStyle.SelectionBackColor);
            }

            return cellBrush;
        }

        //Draw a cell background
        private void DrawThisCellBackground(Graphics g, int nCol, int nRow)
        {
            //If the cell is not currently displayed
            if(IsInDrawingColumn(nCol) == false)
            {
                return;
            }
            if(IsInDrawingRow(nRow) == false)
            {
                return;
            }

            //If the cell is being modified
            if(IsValueModifyingCell(nCol, nRow) == true)
            {
                return;
            }

            //If this cell is a merge child cell
            if(IsMergeChildCell(nCol, nRow) == true)
            {
                return;
            }

            //Check if the cell is selected
            bool bSelected = false;
            if(IsThisCellSelected(nCol, nRow) == true)
            {
                bSelected = true;
            }
            SolidBrush cellBrush;
            if(bSelected == false)
            {
                cellBrush = GetNormalCellBackgroundBrush(nCol, nRow);
            }
            else
            {
                cellBrush = GetSelectedCellBackgroundBrush(nCol, nRow);
            }

            //Draw the background
            int nX = GetLeftX(nCol, true);
            int nY = GetTopY(nRow, true);
            int nColWidth = GetColWidth(nCol, nRow, true);
            int nRowHeight = GetRowHeight(nRow, nCol, true);
            g.FillRectangle(cellBrush, new Rectangle(nX, nY, nColWidth, nRowHeight));

            //Dispose
            cellBrush.Dispose();
        }

        //Draw the borders of cells in the table
        private void DrawCellBorder(Graphics g)
        {
            for(int nColCounter = 0; nColCounter < m_nColCount; nColCounter++)
            {
                for(int nRowCounter = 0; nRowCounter < m_nRowCount; nRowCounter++)
                {
                    DrawThisCellBorder(g, nColCounter, nRowCounter);
                }
            }
        }

        //Determine if a bottom cell border in table will be drawn or not
        private bool DoDrawThisBottomBorder(int nCol, int nRow)
        {
            string strCell = GetKeyFromCellIndices(nCol, nRow);
            if(!m_CellDic.ContainsKey(strCell))
            {
                return true;
            }
            if(m_CellDic[strCell].CellBorderDrawingTyp == CellBorderDrawingType.Both ||
                m_CellDic[strCell].CellBorderDrawingTyp == CellBorderDrawingType.BottomOnly)
            {
                return true;
            }
            return false;
        }

        //Determine if a right cell border in table will be drawn or not
        private bool DoDrawThisRightBorder(int nCol, int nRow)
        {
            string strCell = GetKeyFromCellIndices(nCol, nRow);
            if(!m_CellDic.ContainsKey(strCell))
            {
                return true;
            }
            if(m_CellDic[strCell].CellBorderDrawingTyp == CellBorderDrawingType.Both ||
                m_CellDic[strCell].CellBorderDrawingTyp == CellBorderDrawingType.RightOnly)
            {
                return true;
            }
            return false;
        }

        //Draw the border of a cell
        private void DrawThisCellBorder(Graphics g, int nCol, int nRow)
        {
            //If the cell is not currently displayed
            if(IsInDrawingColumn(nCol) == false)
            {
                return;
            }
            if(IsInDrawingRow(nRow) == false)
            {
                return;
            }

            //If this cell is a merge child cell
            if(IsMergeChildCell(nCol, nRow) == true)
            {
                return;
            }

            //Get the information of the cell to be drawn
            int nX = GetLeftX(nCol, true);
            int nY = GetTopY(nRow, true);
            int nColWidth = GetColWidth(nCol, nRow, true);
            int nRowHeight = GetRowHeight(nRow, nCol, true);

            //If the cell belongs to the left side of the row
            if(nCol == 0)
            {
                DrawThisCellLeftBorder(g, nX, nY, nRowHeight);
            }

            //If the cell is the top of the column
            if(nRow == 0)
            {
                DrawThisCellTopBorder(g, nX, nY, nColWidth);
            }

            //Draw the rest of the borders within the column and the row
            if(DoDrawThisRightBorder(nCol, nRow) == true)
            {
                DrawThisCellRightBorder(g, nX, nY, nColWidth, nRowHeight);
            }
            if(DoDrawThisBottomBorder(nCol, nRow) == true)
            {
                DrawThisCellBottomBorder(g, nX, nY, nColWidth, nRowHeight);
            }
        }

        //Draw the left border of a cell
        private void DrawThisCellLeftBorder(Graphics g, int nLeftX, int nTopY, int nRowHeight)
        {
            Point ptTop = new Point(nLeftX, nTopY), ptBottom = new Point(nLeftX, nTopY + nRowHeight);
            g.DrawLine(m_CellBorderLinePen, ptTop, ptBottom);
        }

        //Draw the top border of a cell
        private void DrawThisCellTopBorder(Graphics g, int nLeftX, int nTopY, int nColWidth)
        {
            Point ptLeft = new Point(nLeftX, nTopY), ptRight = new Point(nLeftX + nColWidth, nTopY);
            g.DrawLine(m_CellBorderLinePen, ptLeft, ptRight);
        }

        //Draw the right border of a cell
        private void DrawThisCellRightBorder(Graphics g, int nLeftX, int nTopY, int nColWidth, int nRowHeight)
        {
            Point ptTop = new Point(nLeftX + nColWidth, nTopY), ptBottom = new Point(nLeftX + nColWidth, nTopY + nRowHeight);
            g.DrawLine(m_CellBorderLinePen, ptTop, ptBottom);
        }

        //Draw the bottom border of a cell
        private void DrawThisCellBottomBorder(Graphics g, int nLeftX, int nTopY, int nColWidth, int nRowHeight)
        {
            Point ptLeft = new Point(nLeftX, nTopY + nRowHeight), ptRight = new Point(nLeftX + nColWidth, nTopY + nRowHeight);
            g.DrawLine(m_CellBorderLinePen, ptLeft, ptRight);
        }

        //Draw the temporary dragging edge marker which is used for a user to resize the column
        //with dragging the vertical line of the edge.
        //The line and the marker is displayed while a user is dragging the column horizontally
        private void DrawTemporaryDraggingColumnMarker(Graphics g)
        {
            if(!m_bDoAllowColmnResize)
            {
                return;
            }

            //If the dragging for column resizing is not happening
            if(m_nDraggingEdgeColIndex == -1)
            {
                return;
            }

            //If the marker image for columns does not exist
            if(m_DraggingEdgeColMarkerImage == null)
            {
                return;
            }

            //Calculate the X coordinate of the right edge to draw the line and the marker
            float fEdgeX = GetLeftX(m_nDraggingEdgeColIndex, true) + GetColWidth(m_nDraggingEdgeColIndex, -1, true);

            //Calculate the location to draw the image
            float fImageWidth = GetDraggingEdgeMarkerWidth();
            float fImageHeight = GetDraggingEdgeMarkerHeight();
            float fLeftX = fEdgeX - fImageWidth / 2;
            float fTopY = m_CurMouseLocation.Y - fImageHeight / 2;
            g.DrawImage(m_DraggingEdgeColMarkerImage, fLeftX, fTopY);
        }

        //Draw the temporary dragging edge marker which is used for a user to resize the row
        //with dragging the horizontal line of the edge.
        //The line and the marker is displayed while a user is dragging the row vertically
        private void DrawTemporaryDraggingRowMarker(Graphics g)
        {
            if(!m_bDoAllowRowResize)
            {
                return;
            }

            //If the dragging for row resizing is not happening
            if(m_nDraggingEdgeRowIndex == -1)
            {
                return;
            }

            //If the marker image for rows does not exist
            if(m_DraggingEdgeRowMarkerImage == null)
            {
                return;
            }

            //Calculate the Y coordinate of the bottom edge to draw the line and the marker
            float fEdgeY = GetTopY(m_nDraggingEdgeRowIndex, true) + GetRowHeight(m_nDraggingEdgeRowIndex, -1, true);

            //Calculate the location to draw the image
            float fImageWidth = GetDraggingEdgeMarkerWidth();
            float fImageHeight = GetDraggingEdgeMarkerHeight();
            float fLeftX = m_CurMouseLocation.X - fImageHeight / 2;
            float fTopY = fEdgeY - fImageWidth / 2;
            g.DrawImage(m_DraggingEdgeRowMarkerImage, fLeftX, fTopY);
        }

        //Get the cell font
        private Font GetCellFont(int nCol, int nRow)
        {
            Font font;

            //Get the font to draw the string
            string strCell = GetKeyFromCellIndices(nCol, nRow);
            if(m_SpecialCellFontDic.ContainsKey(strCell))
            {
                font = m_SpecialCellFontDic[strCell];
            }
            else
            {
                font = m_DefaultCellStyle.Font;
            }

            return font;
        }

        //Get the value color brush of a normal, not selected cell
        private SolidBrush GetNormalCellValueBrush(int nCol, int nRow)
        {
            SolidBrush cellBrush;
 
            string strCell = GetKeyFromCellIndices(nCol, nRow);
            if(m_SpecialCellForeColorDic.ContainsKey(strCell))
            {
                cellBrush = new SolidBrush(m_SpecialCellForeColorDic[strCell]);
            }
            else
            {
                cellBrush = new SolidBrush(m_DefaultCellStyle.ForeColor);
            }

            return cellBrush;
        }

        //Get the value color brush of a selected cell
        private SolidBrush GetSelectedCellValueBrush(int nCol, int nRow)
        {
            SolidBrush cellBrush;
 
            string strCell = GetKeyFromCellIndices(nCol, nRow);
            if(m_SpecialCellSelectionForeColorDic.ContainsKey(strCell))
            {
                cellBrush = new SolidBrush(m_SpecialCellSelectionForeColorDic[strCell]);
            }
            else
            {
                cellBrush = new SolidBrush(m_DefaultCellStyle.SelectionForeColor);
            }

            return cellBrush;
        }

        //Calculate the location of the rectangle for drawing a cell value for alignment
        private Rectangle GetAdjustedRectangle(int nLeftX, int nTopY, int nColWidth, int nRowHeight)
        {
            DataGridViewCellStyle cellStyle = m_DefaultCellStyle;

            bool bToAdjustHorizontal = false;
            if(nColWidth > cellStyle.Padding.Left + cellStyle.Padding.Right)
            {
                bToAdjustHorizontal = true;
            }
            bool bToAdjustVertical = false;
            if(nRowHeight > cellStyle.Padding.Top + cellStyle.Padding.Bottom)
            {
                bToAdjustVertical = true;
            }

            //Calculate the offset
            int nX = nLeftX;
            if(bToAdjustHorizontal)
            {
                nX = nLeftX + cellStyle.Padding.Left;
            }
            int nWidth = nColWidth;
            if(bToAdjustHorizontal)
            {
                nWidth = nColWidth - cellStyle.Padding.Left - cellStyle.Padding.Right;
            }
            int nY = nTopY;
            if(bToAdjustVertical)
            {
                nY = nTopY + cellStyle.Padding.Top;
            }
            int nHeight = nRowHeight;
            if(bToAdjustVertical)
            {
                nHeight = nRowHeight - cellStyle.Padding.Top - cellStyle.Padding.Bottom;
            }

            return new Rectangle(nX, nY, nWidth, nHeight);
        }

        //Draw a cell string
        private void DrawThisCellString(Graphics g, int nCol, int nRow)
        {
            //If the cell is not currently displayed
            if(IsInDrawingColumn(nCol) == false)
            {
                return;
            }
            if (IsInDrawingRow(nRow) == false)
            {
                return;
            }

            //If the cell is being modified
            if(IsValueModifyingCell(nCol, nRow) == true)
            {
                return;
            }

            //Get the string for displaying a value of the cell
            string strValue = GetCellValue(nCol, nRow);
            if(strValue == "")
            {
                return;
            }

            //Draw the value in the rectangle indicated by the cell and the merged cell
            int nX = GetLeftX(nCol, true);
            int nY = GetTopY(nRow, true);
            int nColWidth = GetColWidth(nCol, nRow, true);
            int nRowHeight = GetRowHeight(nRow, nCol, true);

            //Get the location of the rectangle for drawing a cell value for alignment
            Rectangle rect = GetAdjustedRectangle(nX, nY, nColWidth, nRowHeight);

            //Check if the cell is selected
            bool bSelected = false;
            if(IsThisCellSelected(nCol, nRow) == true)
            {
                bSelected = true;
            }

            //Create the objects for drawing the value
            StringFormat stringFormat = GetStringFormatForThisCell(nCol, nRow);
            Font font = GetCellFont(nCol, nRow);
            SolidBrush cellBrush;
            if(bSelected == false)
            {
                cellBrush = GetNormalCellValueBrush(nCol, nRow);
            }
            else
            {
                cellBrush = GetSelectedCellValueBrush(nCol, nRow);
            }

            //Draw the value
            g.DrawString(strValue, font, cellBrush, rect, stringFormat);

            //Dispose
            stringFormat.Dispose();
            cellBrush.Dispose();
        }

        //Get a string format object for a cell
        private StringFormat GetStringFormatForThisCell(int nCol, int nRow)
        {
            DataGridViewContentAlignment alignment;

            string strCell = GetKeyFromCellIndices(nCol, nRow);
            if(m_SpecialCellAlignmentDic.ContainsKey(strCell))
            {
                alignment = m_SpecialCellAlignmentDic[strCell];
            }
            else
            {
                alignment = m_DefaultCellStyle.Alignment;
            }

            return GetStringFormatForThisAlignment(alignment);
        }

        //Get a string format object from an alignment
        private StringFormat GetStringFormatForThisAlignment(DataGridViewContentAlignment alignment)
        {
            StringFormat sFormat = new StringFormat();

            switch(alignment)
            {
                case DataGridViewContentAlignment.TopLeft :
                    sFormat.Alignment = StringAlignment.Near;
                    sFormat.LineAlignment = StringAlignment.Near;
                    break;
                case DataGridViewContentAlignment.TopCenter :
                    sFormat.Alignment = StringAlignment.Center;
                    sFormat.LineAlignment = StringAlignment.Near;
                    break;
                case DataGridViewContentAlignment.TopRight :
                    sFormat.Alignment = StringAlignment.Far;
                    sFormat.LineAlignment = StringAlignment.Near;
                    break;
                case DataGridViewContentAlignment.MiddleLeft :
                    sFormat.Alignment = StringAlignment.Near;
                    sFormat.LineAlignment = StringAlignment.Center;
                    break;
                case DataGridViewContentAlignment.MiddleCenter :
                    sFormat.Alignment = StringAlignment.Center;
                    sFormat.LineAlignment = StringAlignment.Center;
                    break;
                case DataGridViewContentAlignment.MiddleRight :
                    sFormat.Alignment = StringAlignment.Far;
                    sFormat.LineAlignment = StringAlignment.Center;
                    break;
                case DataGridViewContentAlignment.BottomLeft :
                    sFormat.Alignment = StringAlignment.Near;
                    sFormat.LineAlignment = StringAlignment.Far;
                    break;
                case DataGridViewContentAlignment.BottomCenter :
                    sFormat.Alignment = StringAlignment.Center;
                    sFormat.LineAlignment = StringAlignment.Far;
                    break;
                case DataGridViewContentAlignment.BottomRight :
                    sFormat.Alignment = StringAlignment.Far;
                    sFormat.LineAlignment = StringAlignment.Far;
                    break;
            }

            return sFormat;
        }

        //Check if the cell is being modified
        private bool IsValueModifyingCell(int nCol, int nRow)
        {
            //If the cell is being modified
            if(m_TextInputLib.CurColID == nCol && m_TextInputLib.CurRowID == nRow)
            {
                return true;
            }

            return false;
        }

        //Check if the cell is a merge parent cell
        private bool IsMergeParentCell(int nCol, int nRow)
        {
            string strCell = GetKeyFromCellIndices(nCol, nRow);
            if(m_CellDic.ContainsKey(strCell) && m_CellDic[strCell].GridCellTyp == GridCellType.MergeParent)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        //Check if the cell is a merge child cell
        private bool IsMergeChildCell(int nCol, int nRow)
        {
            string strCell = GetKeyFromCellIndices(nCol, nRow);
            if(m_CellDic.ContainsKey(strCell) && m_CellDic[strCell].GridCellTyp == GridCellType.MergeChild)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        //Get a column index if any and a row index if any from a location
        private bool GetCellIndicesFromThisLocation(int X, int Y, ref int nColID, ref int nRowID)
        {
            //Get the column index
            int nTmpColID = -1;
            if(X != -1)
            {
                for(int nColCounter = 0; nColCounter < m_nColCount; nColCounter++)
                {
                    //Check if the location is within the column
                    int nLeftX = GetLeftX(nColCounter, true);
                    int nRightX = nLeftX + GetColWidth(nColCounter, -1, true);
                    if(X >= nLeftX && X <= nRightX)
                    {
                        nTmpColID = nColCounter;
                        break;
                    }
                }
            }

            //Get the row index
            int nTmpRowID = -1;
            if(Y != -1)
            {
                for(int nRowCounter = 0; nRowCounter < m_nRowCount; nRowCounter++)
                {
                    //Check if the location is within the row
                    int nTopY = GetTopY(nRowCounter, true);
                    int nBottomY = nTopY + GetRowHeight(nRowCounter, -1, true);
                    if(Y >= nTopY && Y <= nBottomY)
                    {
                        nTmpRowID = nRowCounter;
                        break;
                    }
                }
            }

            //If the cell is not found
            if(X != -1 && nTmpColID == -1)
            {
                return false;
            }
            if(Y != -1 && nTmpRowID == -1)
            {
                return false;
            }

            //If the cell is a merge child cell
            if(IsMergeChildCell(nTmpColID, nTmpRowID))
            {
                string strCell = GetKeyFromCellIndices(nTmpColID, nTmpRowID);
                GridAreaCell cell = m_CellDic[strCell];
                nColID = cell.MergedParentColID;
                nRowID = cell.MergedParentRowID;
            }
            else
            {
                nColID = nTmpColID;
                nRowID = nTmpRowID;
            }

            return true;
        }

        //Get the rectangle indicating the GridAreaControl location and its size
        private Rectangle GetGridAreaRectangle(Rectangle parentBounds, bool bDoShowHorizontalScrollBar, bool bDoShowVerticalScrollBar,
            int nHorizontalScrollBarHeight, int nVerticalScrollBarWidth)
        {
            //Calculate the width
            int nWidth = parentBounds.Width;
            if(bDoShowVerticalScrollBar)
            {
                nWidth -= nVerticalScrollBarWidth;
            }

            //Calculate the height
            int nHeight = parentBounds.Height;
            if(bDoShowHorizontalScrollBar)
            {
                nHeight -= nHorizontalScrollBarHeight;
            }

            return new Rectangle(0, 0, nWidth, nHeight);
        }

        //Get a rectangle of a cell
        private Rectangle GetThisCellRectangle(int nCol, int nRow)
        {
            //Get the location and size of a cell which is edited
            int nLeftX = GetLeftX(nCol, false);
            int nTopY = GetTopY(nRow, false);
            int nColWidth = GetColWidth(nCol, nRow, false);
            int nRowHeight = GetRowHeight(nRow, nCol, false);

            return new Rectangle(nLeftX, nTopY, nColWidth, nRowHeight);
        }

        //Invalidate a specified cell
        private void InvalidateThisCell(int nCol, int nRow)
        {
            Rectangle rectCell = GetThisCellRectangle(nCol, nRow);

            Invalidate(rectCell);
        }

        //Get the indices for the most bottom-right selected cell
        private void GetMostBottomRightSelectedCellIndices(ref int nCol, ref int nRow)
        {
            for(int i = m_nColCount - 1; i >= 0; i--)
            {
                int nRetVal = GetMostBottomSelectedCellIndex(i);
                if(nRetVal != -1)
                {
                    nCol = i;
                    nRow = nRetVal;
                    break;
                }
            }
        }

        //Get the most bottom selected cell of the column
        private int GetMostBottomSelectedCellIndex(int nCol)
        {
            int nRetVal = -1;

            for(int i = m_nRowCount - 1; i >= 0; i--)
            {
                if(IsThisCellSelected(nCol, i))
                {
                    nRetVal = i;
                    break;
                }
            }

            return nRetVal;
        }

        /// <summary>
        /// Return true if multi-cell selection operation should happen
        /// </summary>
        /// <param name="bIsCtrlKeyPressed"></param>
        private bool DoMultiCellSelection(bool bIsCtrlKeyPressed)
        {
            //If multi-selection has not been permitted
            if(!m_bMultiSelect)
            {
                return false;
            }

            //If ctl key has been pressed
            if(bIsCtrlKeyPressed)
            {
                return true;
            }

            return false;
        }

        //Return true if the cell is read only
        private bool IsThisCellReadOnly(int nCol, int nRow)
        {
            string strCell = GetKeyFromCellIndices(nCol, nRow);
            if(m_SpecialCellReadOnlyDic.ContainsKey(strCell) && m_SpecialCellReadOnlyDic[strCell] == true)
            {
                return true;
            }
            return false;
        }


        //Process when a left click of a mouse has been occurred
        private void OnLeftMouseDown(int X, int Y, bool bIsCtrlKeyPressed, int nClicks)
        {
            try
            {
                //If dragging for width change is happening
                if(m_nDraggingEdgeColIndex != -1)
                {
                    if(nClicks == 1)
                    {
                        m_bDraggingColEdge = true;
                    }
                    else if(nClicks == 2)
                    {
                        //Adjust the width like Excel for when column edge is double clicked
                        AdjustThisColWidthAutomatically(m_nDraggingEdgeColIndex);

                        //Initialize the array
                        InitializeColLeftXArray();

                        //Reset the member variable
                        m_nDraggingEdgeColIndex = -1;
                    }

                    return;
                }

                //If dragging for height change is happening
                if(m_nDraggingEdgeRowIndex != -1)
                {
                    if(nClicks == 1)
                    {
                        m_bDraggingRowEdge = true;
                    }
                    else if(nClicks == 2)
                    {
                        //Adjust the row height like Excel for when row edge is double clicked
                        AdjustThisRowHeightAutomatically(m_nDraggingEdgeRowIndex);

                        //Initialize the array
                        InitializeRowTopYArray();

                        //Reset the member variable
                        m_nDraggingEdgeRowIndex = -1;
                    }

                    return;
                }

                //Get the column index and the row index based on a location
                int nColID = -1, nRowID = -1;
                if(!GetCellIndicesFromThisLocation(X, Y, ref nColID, ref nRowID))
                {
                    return;
                }

                //If a column index and a row index are found
                if(nColID != -1 && nRowID != -1)
                {
                    //Record the location where a mouse down has been happened for selecting multiple cells
                    m_nDragStartColIndex = nColID;
                    m_nDragStartRowIndex = nRowID;

                    //Check if the cell is already selected
                    bool bIsAlreadySelected = IsThisCellSelected(nColID, nRowID);

                    //If the operation of multi-cell selection has not happened
                    if(DoMultiCellSelection(bIsCtrlKeyPressed) == false)
                    {
                        //Deselect all
                        DeselectAllCells();
                    }

                    //Select only the cell
                    SelectThisCell(nColID, nRowID);

                    //If the cell has been selected already, prepare for the change of the content of the cell with a text box
                    if (bIsAlreadySelected == true)
                    {
                        //If the cell is not readonly
                        if(!IsThisCellReadOnly(nColID, nRowID))
                        {
                            //To modify the content of a cell, create and initialize the edit box
                            m_TextInputLib.StartTextModification(nColID, nRowID, GetThisCellRectangle(nColID, nRowID),
                                GetCellValue(nColID, nRowID), m_DefaultCellStyle.BackColor);
                        }
                    }
                    else        //If the cell is newly selected
                    {
                        //If the cell has been edited
                        if(m_TextInputLib.CurColID != -1 && m_TextInputLib.CurRowID != -1)
                        {
                            int nPrevColID = m_TextInputLib.CurColID, nPrevRowID = m_TextInputLib.CurRowID;

                            //End the text modification temporarily
                            m_TextInputLib.EndTextModification();

                            //Trigger the CellEndEdit event
                            ((MyDataGridView)this.Parent).InitiateCellEndEditEvent(nPrevColID, nPrevRowID);
                        }
                    }

                    //Trigger the CellMouseDown event
                    ((MyDataGridView)this.Parent).InitiateCellMouseDownEvent(nColID, nRowID);

                    //Redraw the control
                    Invalidate();
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show("<GridAreaControl::OnLeftMouseDown>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);
                throw;
            }
        }

        //Process when a left click of a mouse has been released
        private void OnLeftMouseUp(int X, int Y)
        {
            try
            {
                //Get the column index and the row index based on a location
                int nColID = -1, nRowID = -1;
                if(!GetCellIndicesFromThisLocation(X, Y, ref nColID, ref nRowID))
                {
                    return;
                }

                //If a column index and a row index are found
                if(nColID != -1 && nRowID != -1)
                {
                    //Trigger the CellMouseUp event
                    ((MyDataGridView)this.Parent).InitiateCellMouseUpEvent(nColID, nRowID);
                }

                //Resize the column width or row height according to the edge dragging
                if(m_bDraggingColEdge)
                {
                    AdjustDraggedColumn();
                }
                else if (m_bDraggingRowEdge)
                {
                    AdjustDraggedRow();
                }

                //Reset the member variables
                m_nDragStartColIndex = -1;
                m_nDragStartRowIndex = -1;
                m_bDraggingColEdge = false;
                m_bDraggingRowEdge = false;
                m_nDraggingEdgeColIndex = -1;
                m_nDraggingEdgeRowIndex = -1;
                m_nEdgeDraggingDistance = 0;

                //Just for redrawing the screen to refres he content
                Invalidate();
            }
            catch(Exception ex)
            {
                MessageBox.Show("<GridAreaControl::OnLeftMouseUp>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);
                throw;
            }
        }

        //Resize the column according to the dragging result
        private void AdjustDraggedColumn()
        {
            //Check if the column index is proper
            if(m_nDraggingEdgeColIndex < 0 || m_nDraggingEdgeColIndex >= m_nColCount)
            {
                return;
            }

            //Calculate the new width of the column
            int nOldColWidth = GetColWidth(m_nDraggingEdgeColIndex, -1, false);
            int nNewColWidth = nOldColWidth + m_nEdgeDraggingDistance;

            //If the column width is changed to the default width
            if(nNewColWidth == m_nDefaultCellWidth)
            {
                //If there is a special width for the column width
                if(m_SpecialColWidthDic.ContainsKey(m_nDraggingEdgeColIndex))
                {
                    m_SpecialColWidthDic.Remove(m_nDraggingEdgeColIndex);
                }
            }
            else
            {
                //If there is a special width for the column width
                if(m_SpecialColWidthDic.ContainsKey(m_nDraggingEdgeColIndex))
                {
                    m_SpecialColWidthDic[m_nDraggingEdgeColIndex] = nNewColWidth;
                }
                else
                {
                    m_SpecialColWidthDic.Add(m_nDraggingEdgeColIndex, nNewColWidth);
                }
            }

            //Initialize the array
            InitializeColLeftXArray();
        }

        //Resize the row according to the dragging result
        private void AdjustDraggedRow()
        {
            //Check if the row index is proper
            if(m_nDraggingEdgeRowIndex < 0 || m_nDraggingEdgeRowIndex >= m_nRowCount)
            {
                return;
            }

            //Calculate the new height of the row
            int nOldRowHeight = GetRowHeight(m_nDraggingEdgeRowIndex, -1, false);
            int nNewRowHeight = nOldRowHeight + m_nEdgeDraggingDistance;

            //If the row height is changed to the default height
            if(nNewRowHeight == m_nDefaultCellHeight)
            {
                //If there is a special height for the row height
                if(m_SpecialRowHeightDic.ContainsKey(m_nDraggingEdgeRowIndex))
                {
                    m_SpecialRowHeightDic.Remove(m_nDraggingEdgeRowIndex);
                }
            }
            else
            {
                //If there is a special height for the row height
                if(m_SpecialRowHeightDic.ContainsKey(m_nDraggingEdgeRowIndex))
                {
                    m_SpecialRowHeightDic[m_nDraggingEdgeRowIndex] = nNewRowHeight;
                }
                else
                {
                    m_SpecialRowHeightDic.Add(m_nDraggingEdgeRowIndex, nNewRowHeight);
                }
            }

            //Initialize the array
            InitializeRowTopYArray();
        }

        //Select cells which have been selected with left mouse dragging
        private bool SelectCells(int nCol0, int nRow0, int nCol1, int nRow1, bool bIsCtrlKeyPressed)
        {
            try
            {
                //If the indices are not in the actual column and row scale
                if(nCol0 < 0 || nCol0 >= m_nColCount ||
                    nRow0 < 0 || nRow0 >= m_nRowCount ||
                    nCol1 < 0 || nCol1 >= m_nColCount ||
                    nRow1 < 0 || nRow1 >= m_nRowCount)
                {
                    return false;
                }

                //If the operation of multi-cell selection is not happening
                if(DoMultiCellSelection(bIsCtrlKeyPressed) == false)
                {
                    //Deselect all
                    DeselectAllCells();
                }

                int nMinColID = Math.Min(nCol0, nCol1), nMaxColID = Math.Max(nCol0, nCol1);
                int nMinRowID = Math.Min(nRow0, nRow1), nMaxRowID = Math.Max(nRow0, nRow1);
                for(int nColID = nMinColID; nColID <= nMaxColID; nColID++)
                {
                    for(int nRowID = nMinRowID; nRowID <= nMaxRowID; nRowID++)
                    {
                        SelectThisCell(nColID, nRowID);

                    }
                }

                return true;
            }
            catch(Exception ex)
            {
                MessageBox.Show("<GridAreaControl::OnLeftMouseUp>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);
                throw;
            }
        }

        //Adjust the member variable indicating current left most column index
        //The result of calculation might be slightly different from the scroll position of the horizontal scrollbar
        //since the width of the scrollable column is added with offset for the size of the thumb of the horizontal scrollbar.
        private void CalculateCurrentLeftColIndex(int nMinValue, int nMaxValue, int nScrollValue)
        {
            //Prevent from zero division
            if(nMinValue == nMaxValue)
            {
                return;
            }

            float fMin = (float)nMinValue, fMax = (float)nMaxValue;
            float fScrollValue = nScrollValue;
            float fRatio = (fScrollValue - fMin - 2) / (fMax - fMin - 4);
            if(fRatio < 0)
            {
                fRatio = 0;
            }
            if(fRatio > 1)
            {
                fRatio = 1;
            }

            //If scrolled to the end
            if(fRatio == 1)
            {
                AdjustCurrentLeftOrTopCellToThisCell(m_nColCount - 1, m_nCurTopRowIndex);
            }
            else
            {
                //Calculate the column to scroll to
                m_nCurLeftColIndex = (int)Math.Round(m_nScrollableColCount * fRatio) + m_nFixedColCount;
            }
        }

        //Adjust the member variable indicating current top row index
        //The result of calculation might be slightly different from the scroll position of the vertical scrollbar
        //since the height of the scrollable rows is added with offset for the size of the thumb of the vertical scrollbar.
        private void CalculateCurrentTopRowIndex(int nMinValue, int nMaxValue, int nScrollValue)
        {
            //Prevent from zero division
            if(nMinValue == nMaxValue)
            {
                return;
            }

            float fMin = (float)nMinValue, fMax = (float)nMaxValue;
            float fScrollValue = nScrollValue;
            float fRatio = (fScrollValue - fMin - 2) / (fMax - fMin - 4);
            if(fRatio < 0)
            {
                fRatio = 0;
            }
            if(fRatio > 1)
            {
                fRatio = 1;
            }

            //If scrolled to the end
            if(fRatio == 1)
            {
                AdjustCurrentLeftOrTopCellToThisCell(m_nCurLeftColIndex, m_nRowCount - 1);
            }
            else
            {
                //Calculate the row to scroll to
                m_nCurTopRowIndex = (int)Math.Round(m_nScrollableRowCount * fRatio) + m_nFixedRowCount;
            }
        }
        
        //Get the current horizontal scrollbar location ratio against the width of scrollbar.
        private float GetCurrentHorizontalScrollBarLocationRatio()
        {
            if(m_nScrollableColCount == 0)
            {
                return 0;
            }
            else
            {
                //Calculate the ratio against the total width
                float fCurLeftColIndex = (float)m_nCurLeftColIndex, fScrollableColCount = (float)m_nScrollableColCount;
                float fRetVal = fCurLeftColIndex / fScrollableColCount;
                if(fRetVal > 1)
                {
                    fRetVal = 1;
                }
                return fRetVal;
            }
        }

        //Get the current vertical scrollbar location ratio against the height of scrollbar.
        private float GetCurrentVerticalScrollBarLocationRatio()
        {
            if(m_nScrollableRowCount == 0)
            {
                return 0;
            }
            else
            {
                //Calculate the ratio against the total height
                float fScrollableRowCount = (float)m_nScrollableRowCount, fCurTopRowIndex = (float)m_nCurTopRowIndex;
                float fRetVal = fCurTopRowIndex / fScrollableRowCount;
                if(fRetVal > 1)
                {
                    fRetVal = 1;
                }
                return fRetVal;
            }
        }

        //Location of the local text box for editing is kept with its cell. So, the location needs to be altered according to a scroll effect
        private void UpdateLocalTextBoxLocation()
        {
            if(m_TextInputLib.CurColID == -1 && m_TextInputLib.CurRowID == -1)
            {
                return;
            }

            //Get the location of the cell where it is into editing
            m_TextInputLib.ApplyLocalTextBoxLocation(GetLeftX(m_TextInputLib.CurColID, false), GetTopY(m_TextInputLib.CurRowID, false));
        }

        //Set special foreground color for values of a designated column
        private void SetSpecialCellForeColor_Column(int nColID, Color color)
        {
            //If the specified column ID does not exist
            if(nColID < 0 || nColID >= m_nColCount)
            {
                return;
            }

            try
            {
                //For every row, execute the color setting
                for(int i = 0; i < m_nRowCount; i++)
                {
                    SetSpecialCellForeColor_Cell(nColID, i, color);
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show("<GridAreaControl::SetSpecialCellForeColor_Column>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);
                throw;
            }
        }

        //Set special foreground color for values of a designated row
        private void SetSpecialCellForeColor_Row(int nRowID, Color color)
        {
            //If the specified row ID does not exist
            if(nRowID < 0 || nRowID >= m_nRowCount)
            {
                return;
            }

            try
            {
                //For every column, execute the color setting
                for(int i = 0; i < m_nColCount; i++)
                {
                    SetSpecialCellForeColor_Cell(i, nRowID, color);
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show("<GridAreaControl::SetSpecialCellForeColor_Row>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);
                throw;
            }
        }

        //Set special foreground color for a value of a specified cell
        private void SetSpecialCellForeColor_Cell(int nColID, int nRowID, Color color)
        {
            //If the specified cell does not exist
            if(nColID < 0 || nColID >= m_nColCount || nRowID < 0 || nRowID >= m_nRowCount)
            {
                return;
            }

            try
            {
                string strCell = GetKeyFromCellIndices(nColID, nRowID);
                if(m_SpecialCellForeColorDic.ContainsKey(strCell))
                {
                    m_SpecialCellForeColorDic[strCell] = color;
                }
                else
                {
                    m_SpecialCellForeColorDic.Add(strCell, color);
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show("<GridAreaControl::SetSpecialCellForeColor_Cell>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);
                throw;
            }
        }

        //Set special selection foreground color for values of a designated column
        private void SetSpecialCellSelectionForeColor_Column(int nColID, Color color)
        {
            //If the specified column ID does not exist
            if (nColID < 0 || nColID >= m_nColCount)
            {
                return;
            }

            try
            {
                //For every row, execute the color setting
                for (int i = 0; i < m_nRowCount; i++)
                {
                    SetSpecialCellSelectionForeColor_Cell(nColID, i, color);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("<GridAreaControl::SetSpecialCellSelectionForeColor_Column>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);
                throw;
            }
        }

        //Set special selection foreground color for values of a designated row
        private void SetSpecialCellSelectionForeColor_Row(int nRowID, Color color)
        {
            //If the specified row ID does not exist
            if (nRowID < 0 || nRowID >= m_nRowCount)
            {
                return;
            }

            try
            {
                //For every column, execute the color setting
                for (int i = 0; i < m_nColCount; i++)
                {
                    SetSpecialCellSelectionForeColor_Cell(i, nRowID, color);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("<GridAreaControl::SetSpecialCellSelectionForeColor_Row>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);
                throw;
            }
        }

        //Set special selection foreground color for a value of a specified cell
        private void SetSpecialCellSelectionForeColor_Cell(int nColID, int nRowID, Color color)
        {
            //If the specified cell does not exist
            if (nColID < 0 || nColID >= m_nColCount || nRowID < 0 || nRowID >= m_nRowCount)
            {
                return;
            }

            try
            {
                string strCell = GetKeyFromCellIndices(nColID, nRowID);
                if (m_SpecialCellSelectionForeColorDic.ContainsKey(strCell))
                {
                    m_SpecialCellSelectionForeColorDic[strCell] = color;
                }
                else
                {
                    m_SpecialCellSelectionForeColorDic.Add(strCell, color);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("<GridAreaControl::SetSpecialCellSelectionForeColor_Cell>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);
                throw;
            }
        }

        //Set special background color for values of a designated column
        private void SetSpecialCellBackColor_Column(int nColID, Color color)
        {
            //If the specified column ID does not exist
            if(nColID < 0 || nColID >= m_nColCount)
            {
                return;
            }

            try
            {
                //For every row, execute the color setting
                for(int i = 0; i < m_nRowCount; i++)
                {
                    SetSpecialCellBackColor_Cell(nColID, i, color);
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show("<GridAreaControl::SetSpecialCellBackColor_Column>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);
                throw;
            }
        }

        //Set special background color for values of a designated row
        private void SetSpecialCellBackColor_Row(int nRowID, Color color)
        {
            //If the specified row ID does not exist
            if(nRowID < 0 || nRowID >= m_nRowCount)
            {
                return;
            }

            try
            {
                //For every column, execute the color setting
                for(int i = 0; i < m_nColCount; i++)
                {
                    SetSpecialCellBackColor_Cell(i, nRowID, color);
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show("<GridAreaControl::SetSpecialCellBackColor_Row>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);
                throw;
            }
        }

        //Set special background color for a value of a specified cell
        private void SetSpecialCellBackColor_Cell(int nColID, int nRowID, Color color)
        {
            //If the specified cell does not exist
            if(nColID < 0 || nColID >= m_nColCount || nRowID < 0 || nRowID >= m_nRowCount)
            {
                return;
            }

            try
            {
                string strCell = GetKeyFromCellIndices(nColID, nRowID);
                if(m_SpecialCellBackColorDic.ContainsKey(strCell))
                {
                    m_SpecialCellBackColorDic[strCell] = color;
                }
                else
                {
                    m_SpecialCellBackColorDic.Add(strCell, color);
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show("<GridAreaControl::SetSpecialCellBackColor_Cell>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);
                throw;
            }
        }

        //Set special selection background color for values of a designated column
        private void SetSpecialCellSelectionBackColor_Column(int nColID, Color color)
        {
            //If the specified column ID does not exist
            if (nColID < 0 || nColID >= m_nColCount)
            {
                return;
            }

            try
            {
                //For every row, execute the color setting
                for (int i = 0; i < m_nRowCount; i++)
                {
                    SetSpecialCellSelectionBackColor_Cell(nColID, i, color);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("<GridAreaControl::SetSpecialCellSelectionBackColor_Column>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);
                throw;
            }
        }

        //Set special selection background color for values of a designated row
        private void SetSpecialCellSelectionBackColor_Row(int nRowID, Color color)
        {
            //If the specified row ID does not exist
            if (nRowID < 0 || nRowID >= m_nRowCount)
            {
                return;
            }

            try
            {
                //For every column, execute the color setting
                for (int i = 0; i < m_nColCount; i++)
                {
                    SetSpecialCellSelectionBackColor_Cell(i, nRowID, color);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("<GridAreaControl::SetSpecialCellSelectionBackColor_Row>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);
                throw;
            }
        }

        //Set special selection background color for a value of a specified cell
        private void SetSpecialCellSelectionBackColor_Cell(int nColID, int nRowID, Color color)
        {
            //If the specified cell does not exist
            if (nColID < 0 || nColID >= m_nColCount || nRowID < 0 || nRowID >= m_nRowCount)
            {
                return;
            }

            try
            {
                string strCell = GetKeyFromCellIndices(nColID, nRowID);
                if (m_SpecialCellSelectionBackColorDic.ContainsKey(strCell))
                {
                    m_SpecialCellSelectionBackColorDic[strCell] = color;
                }
                else
                {
                    m_SpecialCellSelectionBackColorDic.Add(strCell, color);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("<GridAreaControl::SetSpecialCellSelectionBackColor_Cell>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);
                throw;
            }
        }

        //Set special alignment for a specified column
        private void SetSpecialCellAlignment_Column(int nColID, DataGridViewContentAlignment alignment)
        {
            //If the specified column ID does not exist
            if(nColID < 0 || nColID >= m_nColCount)
            {
                return;
            }

            try
            {
                //For every row, execute the alignment setting
                for(int i = 0; i < m_nRowCount; i++)
                {
                    SetSpecialCellAlignment_Cell(nColID, i, alignment);
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show("<GridAreaControl::SetSpecialCellAlignment_Column>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);
                throw;
            }
        }

        //Set special alignment for a specified row
        private void SetSpecialCellAlignment_Row(int nRowID, DataGridViewContentAlignment alignment)
        {
            //If the specified row ID does not exist
            if(nRowID < 0 || nRowID >= m_nRowCount)
            {
                return;
            }

            try
            {
                //For every column, execute the alignment setting
                for(int i = 0; i < m_nColCount; i++)
                {
                    SetSpecialCellAlignment_Cell(i, nRowID, alignment);
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show("<GridAreaControl::SetSpecialCellAlignment_Row>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);
                throw;
            }
        }

        //Set special alignment for a value of a specified cell
        private void SetSpecialCellAlignment_Cell(int nColID, int nRowID, DataGridViewContentAlignment alignment)
        {
            //If the specified cell does not exist
            if(nColID < 0 || nColID >= m_nColCount || nRowID < 0 || nRowID >= m_nRowCount)
            {
                return;
            }

            try
            {
                string strCell = GetKeyFromCellIndices(nColID, nRowID);
                if(m_SpecialCellAlignmentDic.ContainsKey(strCell))
                {
                    m_SpecialCellAlignmentDic[strCell] = alignment;
                }
                else
                {
                    m_SpecialCellAlignmentDic.Add(strCell, alignment);
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show("<GridAreaControl::SetSpecialCellAlignment_Cell>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);
                throw;
            }
        }

        //Set special readonly property for a whole table
        private void SetSpecialCellReadOnly_WholeTable(bool bIsReadOnly)
        {
            try
            {
                //For every column and row, execute the readonly setting
                for(int i = 0; i < m_nColCount; i++)
                {
                    for(int j = 0; j < m_nRowCount; j++)
                    {
                        SetSpecialCellReadOnly_Cell(i, j, bIsReadOnly);
                    }
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show("<GridAreaControl::SetSpecialCellReadOnly_WholeTable>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);
                throw;
            }
        }

        //Set special readonly property for a specified column
        private void SetSpecialCellReadOnly_Column(int nColID, bool bIsReadOnly)
        {
            //If the specified column ID does not exist
            if(nColID < 0 || nColID >= m_nColCount)
            {
                return;
            }

            try
            {
                //For every row, execute the readonly setting
                for(int i = 0; i < m_nRowCount; i++)
                {
                    SetSpecialCellReadOnly_Cell(nColID, i, bIsReadOnly);
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show("<GridAreaControl::SetSpecialCellReadOnly_Column>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);
                throw;
            }
        }

        //Set special readonly property for a speicifed row
        private void SetSpecialCellReadOnly_Row(int nRowID, bool bIsReadOnly)
        {
            //If the specified row ID does not exist
            if(nRowID < 0 || nRowID >= m_nRowCount)
            {
                return;
            }

            try
            {
                //For every column, execute the readonly setting
                for(int i = 0; i < m_nColCount; i++)
                {
                    SetSpecialCellReadOnly_Cell(i, nRowID, bIsReadOnly);
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show("<GridAreaControl::SetSpecialCellReadOnly_Row>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);
                throw;
            }
        }

        //Set special ReadOnly property for a specified cell
        private void SetSpecialCellReadOnly_Cell(int nColID, int nRowID, bool bIsReadOnly)
        {
            //If the specified cell does not exist
            if(nColID < 0 || nColID >= m_nColCount || nRowID < 0 || nRowID >= m_nRowCount)
            {
                return;
            }

            try
            {
                string strCell = GetKeyFromCellIndices(nColID, nRowID);
                if(m_SpecialCellReadOnlyDic.ContainsKey(strCell))
                {
                    if(bIsReadOnly)
                    {
                        m_SpecialCellReadOnlyDic[strCell] = bIsReadOnly;
                    }
                    else        //If readonly is false which is the default readonly property
                    {
                        m_SpecialCellReadOnlyDic.Remove(strCell);
                    }
                }
                else
                {
                    if(bIsReadOnly)
                    {
                        m_SpecialCellReadOnlyDic.Add(strCell, bIsReadOnly);
                    }
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show("<GridAreaControl::SetSpecialCellFont_Cell>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);
                throw;
            }
        }

        //Set special font for a specified column
        private void SetSpecialCellFont_Column(int nColID, string strName, float fSize, FontStyle fontStyle)
        {
            //If the specified column ID does not exist
            if(nColID < 0 || nColID >= m_nColCount)
            {
                return;
            }

            try
            {
                //For every row, execute the font setting
                for(int i = 0; i < m_nRowCount; i++)
                {
                    SetSpecialCellFont_Cell(nColID, i, strName, fSize, fontStyle);
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show("<GridAreaControl::SetSpecialCellFont_Column>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);
                throw;
            }
        }

        //Set special font for a specified row
        private void SetSpecialCellFont_Row(int nRowID, string strName, float fSize, FontStyle fontStyle)
        {
            //If the specified row ID does not exist
            if(nRowID < 0 || nRowID >= m_nRowCount)
            {
                return;
            }

            try
            {
                //For every column, execute the font setting
                for(int i = 0; i < m_nColCount; i++)
                {
                    SetSpecialCellFont_Cell(i, nRowID, strName, fSize, fontStyle);
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show("<GridAreaControl::SetSpecialCellFont_Row>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);
                throw;
            }
        }

        //Set special font for a specified cell
        private void SetSpecialCellFont_Cell(int nColID, int nRowID, string strName, float fSize, FontStyle fontStyle)
        {
            //If the specified cell does not exist
            if(nColID < 0 || nColID >= m_nColCount || nRowID < 0 || nRowID >= m_nRowCount)
            {
                return;
            }

            try
            {
                string strCell = GetKeyFromCellIndices(nColID, nRowID);
                if(m_SpecialCellFontDic.ContainsKey(strCell))
                {
                    m_SpecialCellFontDic[strCell] = new Font(strName, fSize, fontStyle);
                }
                else
                {
                    m_SpecialCellFontDic.Add(strCell, new Font(strName, fSize, fontStyle));
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show("<GridAreaControl::SetSpecialCellFont_Cell>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);
                throw;
            }
        }

        //Set special cell style for all cells of specified column
        private void SetSpecialCellStyle_Column(int nColID, DataGridViewCellStyle cellStyle)
        {
            //If the specified column ID does not exist
            if(nColID < 0 || nColID >= m_nColCount)
            {
                return;
            }

            try
            {
                //For every row, execute the style setting
                for(int i = 0; i < m_nRowCount; i++)
                {
                    SetSpecialCellStyle_Cell(nColID, i, cellStyle);
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show("<GridAreaControl::SetSpecialCellStyle_Column>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);
                throw;
            }
        }

        //Set special cell style for all cells of specified row
        private void SetSpecialCellStyle_Row(int nRowID, DataGridViewCellStyle cellStyle)
        {
            //If the specified row ID does not exist
            if(nRowID < 0 || nRowID >= m_nRowCount)
            {
                return;
            }

            try
            {
                //For every column, execute the style setting
                for(int i = 0; i < m_nColCount; i++)
                {
                    SetSpecialCellStyle_Cell(i, nRowID, cellStyle);
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show("<GridAreaControl::SetSpecialCellStyle_Row>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);
                throw;
            }
        }

        //Set special cell style for a specified cell
        private void SetSpecialCellStyle_Cell(int nColID, int nRowID, DataGridViewCellStyle cellStyle)
        {
            try
            {
                //For fore color
                if(!Equals(cellStyle.ForeColor, m_DefaultCellStyle.ForeColor))
                {
                    SetSpecialCellForeColor_Cell(nColID, nRowID, cellStyle.ForeColor);
                }

                //For selection fore color
                if (!Equals(cellStyle.SelectionForeColor, m_DefaultCellStyle.SelectionForeColor))
                {
                    SetSpecialCellSelectionForeColor_Cell(nColID, nRowID, cellStyle.SelectionForeColor);
                }

                //For back color
                if(!Equals(cellStyle.BackColor, m_DefaultCellStyle.BackColor))
                {
                    SetSpecialCellBackColor_Cell(nColID, nRowID, cellStyle.BackColor);
                }

                //For selection back color
                if (!Equals(cellStyle.SelectionBackColor, m_DefaultCellStyle.SelectionBackColor))
                {
                    SetSpecialCellSelectionBackColor_Cell(nColID, nRowID, cellStyle.SelectionBackColor);
                }

                //For alignment
                if(!Equals(cellStyle.Alignment, m_DefaultCellStyle.Alignment))
                {
                    SetSpecialCellAlignment_Cell(nColID, nRowID, cellStyle.Alignment);
                }

                //For font
                if(cellStyle.Font != m_DefaultCellStyle.Font)
                {
                    SetSpecialCellFont_Cell(nColID, nRowID, cellStyle.Font.Name, cellStyle.Font.Size, cellStyle.Font.Style);
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show("<GridAreaControl::SetSpecialCellStyle_Cell>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);
                throw;
            }
        }

        //Get the bottom left selected cell indices
        private bool GetBottomLeftSelectedCellIndices(ref int nCol, ref int nRow)
        {
            //If there is no selected cells
            if(m_CurSelectedCellKeys == null)
            {
                return true;
            }

            //Get the smallest column index and the largest row index for the currently selected cells
            int nColID = -1, nRowID = -1;
            foreach(string strCellKey in m_CurSelectedCellKeys)
            {
                //Get the column and row index for each cell
                int nTmpColID = -1, nTmpRowID = -1;
                if(!GetCellIncidesFromKey(strCellKey, ref nTmpColID, ref nTmpRowID))
                {
                    return false;
                }

                //Check the left-most column index
                if(nColID == -1)
                {
                    nColID = nTmpColID;
                }
                else if(nTmpColID < nColID)
                {
                    nColID = nTmpColID;
                }

                //Check the bottom-most row index
                if(nRowID == -1)
                {
                    nRowID = nTmpRowID;
                }
                else if(nTmpRowID > nRowID)
                {
                    nRowID = nTmpRowID;
                }
            }

            //Return the result
            if(nColID != -1 && nRowID != -1)
            {
                nCol = nColID;
                nRow = nRowID;
            }

            return true;
        }

        //Get the bottom right selected cell indices
        private bool GetBottomRightSelectedCellIndices(ref int nCol, ref int nRow)
        {
            //If there is no selected cells
            if(m_CurSelectedCellKeys == null)
            {
                return true;
            }

            //Get the largest column index and row index for the currently selected cells
            int nColID = -1, nRowID = -1;
            foreach(string strCellKey in m_CurSelectedCellKeys)
            {
                //Get the column and row index for each cell
                int nTmpColID = -1, nTmpRowID = -1;
                if(!GetCellIncidesFromKey(strCellKey, ref nTmpColID, ref nTmpRowID))
                {
                    return false;
                }

                //Check the most right column index
                if(nColID == -1)
                {
                    nColID = nTmpColID;
                }
                else if(nTmpColID > nColID)
                {
                    nColID = nTmpColID;
                }

                //Check the most bottom row index
                if(nRowID == -1)
                {
                    nRowID = nTmpRowID;
                }
                else if(nTmpRowID > nRowID)
                {
                    nRowID = nTmpRowID;
                }
            }

            //Return the result
            if(nColID != -1 && nRowID != -1)       //Should be always the value not -1
            {
                nCol = nColID;
                nRow = nRowID;
            }

            return true;
        }

        //Get the top right selected cell indices
        private bool GetTopRightSelectedCellIndices(ref int nCol, ref int nRow)
        {
            //If there is no selected cells
            if(m_CurSelectedCellKeys == null)
            {
                return true;
            }

            //Get the largest column index and the smallest row index for the currently selected cells
            int nColID = -1, nRowID = -1;
            foreach(string strCellKey in m_CurSelectedCellKeys)
            {
                //Get the column and row index for each cell
                int nTmpColID = -1, nTmpRowID = -1;
                if(!GetCellIncidesFromKey(strCellKey, ref nTmpColID, ref nTmpRowID))
                {
                    return false;
                }

                //Check the most right column index
                if(nColID == -1)
                {
                    nColID = nTmpColID;
                }
                else if(nTmpColID > nColID)
                {
                    nColID = nTmpColID;
                }

                //Check the most top row index
                if(nRowID == -1)
                {
                    nRowID = nTmpRowID;
                }
                else if(nTmpRowID < nRowID)
                {
                    nRowID = nTmpRowID;
                }
            }

            //Return the result
            if(nColID != -1 && nRowID != -1)       //Should be always the value not -1
            {
                nCol = nColID;
                nRow = nRowID;
            }

            return true;
        }

        //Adjust a column index if the column cannot be selected since the merged range is not for the column
        private bool AdjustSelectingColID(int nColID, int nRowID, bool bToRight, ref int nAdjustedColID)
        {
            //If the target cell is not a merge child cell
            if(IsMergeChildCell(nColID, nRowID) == false)
            {
                //Because of the normal condition which should never enter the processing, method will be terminated
                return false;
            }

            //Get the cell and merged cell data
            string strCell = GetKeyFromCellIndices(nColID, nRowID);
            GridAreaCell cell = m_CellDic[strCell];
            strCell = GetKeyFromCellIndices(cell.MergedParentColID, cell.MergedParentRowID);
            GridAreaCell mergedCell = m_CellDic[strCell];

            //If the column is the parent column
            if(cell.MergedParentColID == nColID)
            {
                nAdjustedColID = nColID;
                return true;
            }
            else
            {
                //Calculate the column index for to proceed
                int nNextColID;
                if(bToRight)
                {
                    nNextColID = cell.MergedParentColID + mergedCell.MergedColCount;
                }
                else
                {
                    nNextColID = cell.MergedParentColID;
                }

                //If the calculated index exists in the grid
                if(nNextColID >= 0 && nNextColID < m_nColCount)
                {
                    nAdjustedColID = nNextColID;
                    return true;
                }

                //Run this method recursively
                return AdjustSelectingColID(nNextColID, nRowID, bToRight, ref nAdjustedColID);
            }
        }

        //Adjust a row index if the row cannot be selected since the merged range is not for the row
        private bool AdjustSelectingRowID(int nColID, int nRowID, bool bToBottom, ref int nAdjustedRowID)
        {
            //If the target cell is not a merge child cell
            if(IsMergeChildCell(nColID, nRowID) == false)
            {
                //Because of the normal condition which should never enter the processing, method will be terminated
                return false;
            }

            //Get the cell and merged cell data
            string strCell = GetKeyFromCellIndices(nColID, nRowID);
            GridAreaCell cell = m_CellDic[strCell];
            strCell = GetKeyFromCellIndices(cell.MergedParentColID, cell.MergedParentRowID);
            GridAreaCell mergedCell = m_CellDic[strCell];

            //If the row is the parent row
            if(cell.MergedParentRowID == nRowID)
            {
                nAdjustedRowID = nRowID;
                return true;
            }
            else
            {
                //Calculate the row index for to proceed
                int nNextRowID;
                if(bToBottom)
                {
                    nNextRowID = cell.MergedParentRowID + mergedCell.MergedRowCount;
                }
                else
                {
                    nNextRowID = cell.MergedParentRowID;
                }

                //If the calculated index exists in the grid
                if(nNextRowID >= 0 && nNextRowID < m_nRowCount)
                {
                    nAdjustedRowID = nNextRowID;
                    return true;
                }

                //Run this method recursively
                return AdjustSelectingRowID(nColID, nNextRowID, bToBottom, ref nAdjustedRowID);
            }
        }

        //Process for Left key down
        private void OnLeftKeyDown(bool bIsCtrlKeyPressed)
        {
            try
            {
                //Get the current cell locationn
                int nColID = -1, nRowID = -1;
                if(!GetBottomLeftSelectedCellIndices(ref nColID, ref nRowID))
                {
                    return;
                }

                //Deselect all
                DeselectAllCells();

                //Calculate the new column as if the left key is pressed
                int nNewColID;
                if(bIsCtrlKeyPressed == false)
                {
                    nNewColID = nColID - 1;
                    if(nNewColID < 0)
                    {
                        nNewColID = 0;
                    }
                }
                else        //if ctrl key pressed, it gets leftmost cell in current row.
                {
                    nNewColID = 0;
                }

                //If the target column is a merge cell
                if(IsMergeChildCell(nNewColID, nRowID))
                {
                    int nAdjustedNewColID = -1;
                    if(!AdjustSelectingColID(nNewColID, nRowID, false, ref nAdjustedNewColID))
                    {
                        return;
                    }
                    nNewColID = nAdjustedNewColID;
                }

                //If the target row is a merge cell
                if(IsMergeChildCell(nNewColID, nRowID))
                {
                    int nAdjustedRowID = -1;
                    if(!AdjustSelectingRowID(nNewColID, nRowID, false, ref nAdjustedRowID))
                    {
                        return;
                    }
                    nRowID = nAdjustedRowID;
                }

                //Select a new cell
                SelectThisCell(nNewColID, nRowID);

                //Make sure the selected cell would appear on a screen
                AdjustCurrentLeftOrTopCellToThisCell(nNewColID, nRowID);
            }
            catch(Exception ex)
            {
                MessageBox.Show("<GridAreaControl::OnLeftKeyDown>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);
                throw;
            }
        }

        //Process for Right key down
        private void OnRightKeyDown(bool bIsCtrlKeyPressed)
        {
            try
            {
                //Get the current cell locationn
                int nColID = -1, nRowID = -1;
                if(!GetBottomRightSelectedCellIndices(ref nColID, ref nRowID))
                {
                    return;
                }

                //Deselect all
                DeselectAllCells();

                //Calculate the new column as if the right key is pressed
                int nNewColID;
                if(bIsCtrlKeyPressed == false)
                {
                    nNewColID = nColID + 1;
                    if(nNewColID >= m_nColCount)
                    {
                        nNewColID = m_nColCount - 1;
                    }
                }
                else        //if ctrl key pressed, it gets right most cell in current row.
                {
                    nNewColID = m_nColCount - 1;
                }

                //If the target column is a merge cell
                if(IsMergeChildCell(nNewColID, nRowID))
                {
                    int nAdjustedNewColID = -1;
                    if(!AdjustSelectingColID(nNewColID, nRowID, true, ref nAdjustedNewColID))
                    {
                        return;
                    }
                    nNewColID = nAdjustedNewColID;
                }

                //If the target row is a merge cell
                if(IsMergeChildCell(nNewColID, nRowID))
                {
                    int nAdjustedRowID = -1;
                    if(!AdjustSelectingRowID(nNewColID, nRowID, false, ref nAdjustedRowID))
                    {
                        return;
                    }
                    nRowID = nAdjustedRowID;
                }

                //Select a new cell
                SelectThisCell(nNewColID, nRowID);

                //Make sure the selected cell would appear on a screen
                AdjustCurrentLeftOrTopCellToThisCell(nNewColID, nRowID);
            }
            catch(Exception ex)
            {
                MessageBox.Show("<GridAreaControl::OnRightKeyDown>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);
                throw;
            }
        }

        //Process for Up key down
        private void OnUpKeyDown(bool bIsCtrlKeyPressed)
        {
            try
            {
                //Get the current cell locationn
                int nColID = -1, nRowID = -1;
                if(!GetTopRightSelectedCellIndices(ref nColID, ref nRowID))
                {
                    return;
                }

                //Deselect all
                DeselectAllCells();

                //Calculate the new row as if the up key is pressed
                int nNewRowID;
                if(bIsCtrlKeyPressed == false)
                {
                    nNewRowID = nRowID - 1;
                    if(nNewRowID < 0)
                    {
                        nNewRowID = 0;
                    }
                }
                else        //if ctrl key pressed, it gets top most cell in current column.
                {
                    nNewRowID = 0;
                }

                //If the target row is a merge cell
                if(IsMergeChildCell(nColID, nNewRowID))
                {
                    int nAdjustedRowID = -1;
                    if(!AdjustSelectingRowID(nColID, nNewRowID, false, ref nAdjustedRowID))
                    {
                        return;
                    }
                    nNewRowID = nAdjustedRowID;
                }

                //If the target column is a merge cell
                if(IsMergeChildCell(nColID, nNewRowID))
                {
                    int nAdjustedNewColID = -1;
                    if(!AdjustSelectingColID(nColID, nNewRowID, false, ref nAdjustedNewColID))
                    {
                        return;
                    }
                    nColID = nAdjustedNewColID;
                }

                //Select a new cell
                SelectThisCell(nColID, nNewRowID);

                //Make sure the selected cell would appear on a screen
                AdjustCurrentLeftOrTopCellToThisCell(nColID, nNewRowID);
            }
            catch(Exception ex)
            {
                MessageBox.Show("<GridAreaControl::OnUpKeyDown>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);
                throw;
            }
        }

        //Process for down key down
        private void OnDownKeyDown(bool bIsCtrlKeyPressed)
        {
            try
            {
                //Get the current cell locationn
                int nColID = -1, nRowID = -1;
                if(!GetBottomRightSelectedCellIndices(ref nColID, ref nRowID))
                {
                    return;
                }

                //Deselect all
                DeselectAllCells();

                //Calculate the new row as if the down key is pressed
                int nNewRowID;
                if(bIsCtrlKeyPressed == false)
                {
                    nNewRowID = nRowID + 1;
                    if(nNewRowID >= m_nRowCount)
                    {
                        nNewRowID = m_nRowCount - 1;
                    }
                }
                else        //if ctrl key pressed, it gets last or bottom most cell in current column.
                {
                    nNewRowID = m_nRowCount - 1;
                }

                //If the target row is a merge cell
                if(IsMergeChildCell(nColID, nNewRowID))
                {
                    int nAdjustedRowID = -1;
                    if(!AdjustSelectingRowID(nColID, nNewRowID, true, ref nAdjustedRowID))
                    {
                        return;
                    }
                    nNewRowID = nAdjustedRowID;
                }

                //If the target column is a merge cell
                if(IsMergeChildCell(nColID, nNewRowID))
                {
                    int nAdjustedNewColID = -1;
                    if(!AdjustSelectingColID(nColID, nNewRowID, false, ref nAdjustedNewColID))
                    {
                        return;
                    }
                    nColID = nAdjustedNewColID;
                }

                //Select a new cell
                SelectThisCell(nColID, nNewRowID);

                //Make sure the selected cell would appear on a screen
                AdjustCurrentLeftOrTopCellToThisCell(nColID, nNewRowID);
            }
            catch(Exception ex)
            {
                MessageBox.Show("<GridAreaControl::OnDownKeyDown>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);
                throw;
            }
        }

        //Process when a mose pointer has been dragged within the area of the grid control
        private void CalculateDraggingDistance(int X, int Y)
        {
            //If dragging for width change is happening
            if(m_nDraggingEdgeColIndex != -1)
            {
                CalculateColEdgeDraggingDistance(X, Y);
            }
            else if(m_nDraggingEdgeRowIndex != -1)
            {
                CalculateRowEdgeDraggingDistance(X, Y);
            }
        }

        //Process when a mose pointer has been dragged within the area of the grid control for the column edge dragging
        private void CalculateColEdgeDraggingDistance(int X, int Y)
        {
            //Check if the column index is proper
            if(m_nDraggingEdgeColIndex < 0 || m_nDraggingEdgeColIndex >= m_nColCount)
            {
                return;
            }

            //Get the range of the proper location for dragging
            int nDraggingColStartX = GetLeftX(m_nDraggingEdgeColIndex, false);
            int nDraggingColEndX = nDraggingColStartX + GetColWidth(m_nDraggingEdgeColIndex, -1, false);

            //Calculate the distance and determine the sign
            if(X >= nDraggingColStartX)
            {
                m_nEdgeDraggingDistance = X - nDraggingColEndX;
            }
            else
            {
                m_nEdgeDraggingDistance = nDraggingColStartX - nDraggingColEndX;
            }
        }

        //Process when a mose pointer has been dragged within the area of the grid control for the row edge dragging
        private void CalculateRowEdgeDraggingDistance(int X, int Y)
        {
            //Check if the row index is proper
            if(m_nDraggingEdgeRowIndex < 0 || m_nDraggingEdgeRowIndex >= m_nRowCount)
            {
                return;
            }

            //Get the range of the proper location for dragging
            int nDraggingRowStartY = GetTopY(m_nDraggingEdgeRowIndex, false);
            int nDraggingRowEndY = nDraggingRowStartY + GetRowHeight(m_nDraggingEdgeRowIndex, -1, false);

            //Calculate the distance and determine the sign
            if(Y >= nDraggingRowStartY)
            {
                m_nEdgeDraggingDistance = Y - nDraggingRowEndY;
            }
            else
            {
                m_nEdgeDraggingDistance = nDraggingRowStartY - nDraggingRowEndY;
            }
        }

        //Process for multi-cell selection
        private bool ExecuteMultiCellSelectionByLeftDrag(int X, int Y, bool bIsCtrlKeyPressed)
        {
            try
            {
                //If dragging has not been started in the grid
                if(m_nDragStartColIndex == -1 || m_nDragStartRowIndex == -1)
                {
                    return false;
                }

                //Calculate the selection range based on the start and the current location
                int nColID = -1, nRowID = -1;
                if(!GetCellIndicesFromThisLocation(X, Y, ref nColID, ref nRowID))
                {
                    return false;
                }

                //Select cells in the selection range
                if(!SelectCells(nColID, nRowID, m_nDragStartColIndex, m_nDragStartRowIndex, bIsCtrlKeyPressed))
                {
                    return false;
                }

                //Scroll to show the dragging end point
                int nMaxColID = Math.Max(nColID, m_nDragStartColIndex), nMaxRowID = Math.Max(nRowID, m_nDragStartRowIndex);
                AdjustCurrentLeftOrTopCellToThisCell(nMaxColID, nMaxRowID);

                return true;
            }
            catch(Exception ex)
            {
                MessageBox.Show("<GridAreaControl::ExecuteMultiCellSelectionByLeftDrag>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);
                throw;
            }
        }

        //Process when a mouse pointer has been dragged with left button while the mouse pointer is in the grid control area
        private bool OnLeftMouseDrag(int X, int Y, bool bIsCtrlKeyPressed)
        {
            try
            {
                if(m_bDraggingColEdge || m_bDraggingRowEdge)
                {
                    CalculateDraggingDistance(X, Y);
                }
                else
                {
                    //If multi-cell selection operation should happen
                    if(m_bMultiSelect && !ExecuteMultiCellSelectionByLeftDrag(X, Y, bIsCtrlKeyPressed))
                    {
                        return false;
                    }
                }

                //Trigger the mouse move event
                ((MyDataGridView)this.Parent).OnLeftMouseDrag(X, Y);

                return true;
            }
            catch(Exception ex)
            {
                MessageBox.Show("<GridAreaControl::OnLeftMouseDrag>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);
                throw;
            }
        }

        //Process when a mouse pointer has been moved with no mouse button pressed while the mouse pointer is in the grid control area
        private void OnMouseMoveWithNoButtonPressed(int X, int Y)
        {
            //Detect if the mouse it close to a column edge for resizing
            DetectColumnEdge(X, Y);

            //Detect if the mouse is close to a row edge for resizing only when a dragging operation for column resizinmg does not happen
            if (m_nDraggingEdgeColIndex == -1)
            {
                DetectRowEdge(X, Y);
            }
            else
            {
                //Reset the row edge since a column edge has been detected
                m_nDraggingEdgeRowIndex = -1;
            }

            //Redraw the whole graphic area to hide the line
            Invalidate();
        }

        //Return true if the edge is within merged area
        private bool IsThisEdgeInMergedCell(int nCol, int nRow)
        {
            //Get cell types
            bool bIsParentCell = IsMergeParentCell(nCol, nRow), bIsChildCell = IsMergeChildCell(nCol, nRow);
            if(!bIsParentCell && !bIsChildCell)
            {
                return false;
            }

            //Determine if the edge will be within the merged area
            bool bRetVal = false;
            string strCell = GetKeyFromCellIndices(nCol, nRow);
            if(!m_CellDic.ContainsKey(strCell))
            {
                return false;
            }
            GridAreaCell cell = m_CellDic[strCell];

            //Check the parent cell
            if(bIsParentCell == true)
            {
                if(cell.MergedColCount >= 2)
                {
                    bRetVal = true;
                }
            }
            else    //Check the child cell
            {
                string strParentCell = GetKeyFromCellIndices(cell.MergedParentColID, cell.MergedParentRowID);
                if(!m_CellDic.ContainsKey(strCell))
                {
                    return false;
                }
                GridAreaCell parentCell = m_CellDic[strParentCell];
                if(nCol < cell.MergedParentColID + parentCell.MergedColCount - 1)
                {
                    bRetVal = true;
                }
            }

            return bRetVal;
        }

        //Detect if the mouse pointer is close to the edge
        private void DetectColumnEdge(int X, int Y)
        {
            //Return if the column resize is not allowed
            if(!m_bDoAllowColmnResize)
            {
                return;
            }

            //Reset the edge
            m_nDraggingEdgeColIndex = -1;

            //Get a cell where the target row is located
            int nColID = -1, nRowID = -1;
            if(!GetCellIndicesFromThisLocation(-1, Y, ref nColID, ref nRowID))
            {
                return;
            }

            //Determine if the mouse pointer is close the edge of a column
            int nTargetEdgeColIndex = -1;
            for(int i = 0; i < m_nColCount; i++)
            {
                //If the column is currently visible
                if(i < m_nFixedColCount || i >= m_nCurLeftColIndex)
                {
                    int nColRightX = GetLeftX(i, false) + GetColWidth(i, -1, false);
                    if(Math.Abs(X - nColRightX) <= cnCellDetectionThreshold)
                    {
                        //If the edge is within a merged cell
                        if(IsThisEdgeInMergedCell(i, nRowID))
                        {
                            continue;
                        }

                        nTargetEdgeColIndex = i;
                        break;
                    }
                }
            }

            //Mark the value for the edge
            m_nDraggingEdgeColIndex = nTargetEdgeColIndex;
        }

        //Detect if the mouse pointer is close to the edge
        private void DetectRowEdge(int X, int Y)
        {
            //Return if the row resize is not allowed
            if(!m_bDoAllowRowResize)
            {
                return;
            }

            //Reset the edge
            m_nDraggingEdgeRowIndex = -1;

            //Get a cell where the target column is located
            int nColID = -1, nRowID = -1;
            if(!GetCellIndicesFromThisLocation(X, -1, ref nColID, ref nRowID))
            {
                return;
            }

            //Determine if the mouse pointer is close the edge of a row
            int nTargetEdgeRowIndex = -1;
            for(int i = 0; i < m_nRowCount; i++)
            {
                //If the row is currently visible
                if(i < m_nFixedRowCount || i >= m_nCurTopRowIndex)
                {
                    int nRowBottomY = GetTopY(i, false) + GetRowHeight(i, -1, false);
                    if(Math.Abs(Y - nRowBottomY) <= cnCellDetectionThreshold)
                    {
                        //If the edge is within a merged cell
                        if(IsThisEdgeInMergedCell(nColID, i))
                        {
                            continue;
                        }

                        nTargetEdgeRowIndex = i;
                        break;
                    }
                }
            }

            //Mark the value for the edge
            m_nDraggingEdgeRowIndex = nTargetEdgeRowIndex;
        }

        //Return true if a designated column is currently available to be displayed
        private bool IsInDrawingColumn(int nCol)
        {
            //If the fixed column
            if(nCol >= 0 && nCol < m_nFixedColCount)
            {
                return true;
            }

            //If the normal column
            if(nCol >= m_nCurLeftColIndex && nCol < m_nColCount)
            {
                return true;
            }

            return false;
        }

        //Return true if a designated row is currently available to be displayed
        private bool IsInDrawingRow(int nRow)
        {
            //If the fixed row
            if(nRow >= 0 && nRow < m_nFixedRowCount)
            {
                return true;
            }

            //If the normal row
            if(nRow >= m_nCurTopRowIndex && nRow < m_nRowCount)
            {
                return true;
            }

            return false;
        }

        //Get the automatic cell size
        private SizeF GetAutomaticCellSize(int nCol, int nRow)
        {
            try
            {
                //Get the value of the cell
                string strKey = GetKeyFromCellIndices(nCol, nRow);
                if (!m_CellDic.ContainsKey(strKey))         //If the cell is not contained, return default size of 0,0
                {
                    return new System.Drawing.Size();
                }
                string strValue = m_CellDic[strKey].Value;
                if (strValue == "")     
                {
                    return new System.Drawing.Size();
                }

                //Calculate the width required to display the string
                Bitmap bmp = new Bitmap(100, 100);
                Graphics g = Graphics.FromImage(bmp);
                Font font = GetCellFont(nCol, nRow);
                SizeF strSize = g.MeasureString(strValue, font);

                g.Dispose();

                //Return the size with consideration of the padding
                DataGridViewCellStyle cellStyle = m_DefaultCellStyle;
                return new SizeF(strSize.Width + cellStyle.Padding.Left + cellStyle.Padding.Right + 1,
                    strSize.Height + cellStyle.Padding.Top + cellStyle.Padding.Bottom + 1);
            }
            catch(Exception ex)
            {
                MessageBox.Show("<GridAreaControl::GetAutomaticCellSize>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);
                throw;
            }
        }

        //Adjust the width of a specified column according to the width of the value to be displayed
        private void AdjustThisColWidthAutomatically(int nCol)
        {
            try
            {
                //If the cell is invalid
                if(nCol == -1)
                {
                    return;
                }

                //If the size is given, apply it as the column's width
                float fCellWidth = 0;
                for(int i = 0; i < m_nRowCount; i++)
                {
                    SizeF size = GetAutomaticCellSize(nCol, i);
                    if(size.Width > fCellWidth)
                    {
                        fCellWidth = size.Width;
                    }
                }
                if(fCellWidth == 0)
                {
                    return;
                }

                if(fCellWidth == m_nDefaultCellWidth)
                {
                    if(m_SpecialColWidthDic.ContainsKey(nCol))
                    {
                        m_SpecialColWidthDic.Remove(nCol);
                    }
                }
                else
                {
                    if(m_SpecialColWidthDic.ContainsKey(nCol))
                    {
                        m_SpecialColWidthDic[nCol] = (int)fCellWidth;
                    }
                    else
                    {
                        m_SpecialColWidthDic.Add(nCol, (int)fCellWidth);
                    }
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show("<GridAreaControl::AdjustThisColWidthAutomatically>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);
                throw;
            }
        }

        //Adjust the height of a specified row according to the height of the value to be displayed
        private void AdjustThisRowHeightAutomatically(int nRow)
        {
            try
            {
                //If the cell is invalid
                if(nRow == -1)
                {
                    return;
                }

                //If the size is given, apply it as the row's height
                float fCellHeight = 0;
                for(int i = 0; i < m_nColCount; i++)
                {
                    SizeF size = GetAutomaticCellSize(i, nRow);
                    if(size.Height > fCellHeight)
                    {
                        fCellHeight = size.Height;
                    }
                }
                if(fCellHeight == 0)
                {
                    return;
                }

                if(fCellHeight == m_nDefaultCellHeight)
                {
                    if(m_SpecialRowHeightDic.ContainsKey(nRow))
                    {
                        m_SpecialRowHeightDic.Remove(nRow);
                    }
                }
                else
                {
                    if(m_SpecialRowHeightDic.ContainsKey(nRow))
                    {
                        m_SpecialRowHeightDic[nRow] = (int)fCellHeight;
                    }
                    else
                    {
                        m_SpecialRowHeightDic.Add(nRow, (int)fCellHeight);
                    }
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show("<GridAreaControl::AdjustThisRowHeightAutomatically>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);
                throw;
            }
        }

        #endregion


        #region Events handling

        //Draw the table
        protected override void OnPaint(PaintEventArgs e)
        {
            //Fill up the background with a brush
            DrawBackground(e.Graphics, e.ClipRectangle);

            //Draw backgrounds of all cells
            for(int nColCounter = 0; nColCounter < m_nColCount; nColCounter++)
            {
                for (int nRowCounter = 0; nRowCounter < m_nRowCount; nRowCounter++)
                {
                    DrawThisCellBackground(e.Graphics, nColCounter, nRowCounter);
                    DrawThisCellString(e.Graphics, nColCounter, nRowCounter);
                }
            }

            //Draw borders of all cells
            DrawCellBorder(e.Graphics);

            //Draw the temporary dragging edge marker which is used for a user to resize the column with dragging
            DrawTemporaryDraggingColumnMarker(e.Graphics);

            //Draw the temporary dragging edge marker which is used for a user to resize the row with dragging
            DrawTemporaryDraggingRowMarker(e.Graphics);
        }

        //Handle the MouseDown event
        protected override void OnMouseDown(MouseEventArgs e)
        {
            try
            {
                base.OnMouseDown(e);

                //Get the ctrl key state
                bool bIsCtrlKeyPressed = ((ModifierKeys & Keys.Control) == Keys.Control);

                //If the left button has been pressed
                if(e.Button == MouseButtons.Left)
                {
                    //Process for a mouse down with left button
                    OnLeftMouseDown(e.X, e.Y, bIsCtrlKeyPressed, e.Clicks);
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show("<GridAreaControl::OnMouseDown>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);
            }
        }

        //Handle the MouseMove event
        protected override void OnMouseMove(MouseEventArgs e)
        {
            try
            {
                base.OnMouseMove(e);

                //Save the current location to update the dragging edge maker
                m_CurMouseLocation = new Point(e.X, e.Y);

                //Get the ctrl key state
                bool bIsCtrlKeyPressed = ((ModifierKeys & Keys.Control) == Keys.Control);

                //Switch the evaluation criteria by the pressed button
                switch(e.Button)
                {
                    case MouseButtons.None :    //If any mouse button has not been pressed
                        OnMouseMoveWithNoButtonPressed(e.X, e.Y);
                        break;
                    case MouseButtons.Left :    //If the left button has been pressed
                        OnLeftMouseDrag(e.X, e.Y, bIsCtrlKeyPressed);
                        break;
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show("<GridAreaControl::OnMouseMove>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);
            }
        }

        //Hanlde the MouseUp event
        protected override void OnMouseUp(MouseEventArgs e)
        {
            try
            {
                base.OnMouseUp(e);

                //If the left button has been released
                if(e.Button == MouseButtons.Left)
                {
                    //Process for a mouse up with left button
                    OnLeftMouseUp(e.X, e.Y);
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show("<GridAreaControl::OnMouseUp>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);
            }
        }

        //Validate the input value which is currently being into edit
        protected virtual bool ValidateThisValue(string strValue)
        {
            return true;
        }

        //Apply the input value
        protected virtual void ApplyThisValue(int nCol, int nRow, string strValue)
        {
            //Remove the LineFeed from the head of the string
            if(strValue.Length >= 2 && strValue.Substring(0, 2) == "\r\n")
            {
                strValue = strValue.Substring(2, strValue.Length - 2);
            }

            //Set the cell value
            SetCellValue(nCol, nRow, strValue);
        }

        //Process when the control size has been changed
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            //Recalculate the column and row count which can be scrolled within the current control size
            InitializeScrollableColCount();
            InitializeScrollableRowCount();
        }

        //Calculate the total width of fixed columns
        private int GetFixedColsTotalWidth()
        {
            //If the array is not initialized yet
            if(m_ColLeftXArray == null)
            {
                return 0;
            }

            //Calculate the left position of the first column following the fixed columns
            int nRetVal = 0;
            if(m_nFixedColCount > 0)
            {
                int nLastFixedColumnLeftX = m_ColLeftXArray[m_nFixedColCount - 1];
                int nLastFixedColumnWidth = m_nDefaultCellWidth;
                if(m_SpecialColWidthDic.ContainsKey(m_nFixedColCount - 1))
                {
                    nLastFixedColumnWidth = m_SpecialColWidthDic[m_nFixedColCount - 1];
                }

                //Calculate the left position of the ordinary column in the scrollbar
                nRetVal = nLastFixedColumnLeftX + nLastFixedColumnWidth;
            }

            return nRetVal;
        }

        //Calculate the total height of fixed rows
        private int GetFixedRowsTotalHeight()
        {
            //If the array is not initialized yet
            if(m_RowTopYArray == null)
            {
                return 0;
            }

            //Calculate the top position of the first row following the fixed roms
            int nRetVal = 0;
            if(m_nFixedRowCount > 0)
            {
                int nLastFixedRowTopY = m_RowTopYArray[m_nFixedRowCount - 1];
                int nLastFixedRowHeight = m_nDefaultCellHeight;
                if(m_SpecialRowHeightDic.ContainsKey(m_nFixedRowCount - 1))
                {
                    nLastFixedRowHeight = m_SpecialRowHeightDic[m_nFixedRowCount - 1];
                }

                //Calculate the top position of the ordinary row in the scrollbar
                nRetVal = nLastFixedRowTopY + nLastFixedRowHeight;
            }

            return nRetVal;
        }

        //Set special cell border style for all cells of specified column
        private void SetSpecialCellBorderDrawingType_Column(int nColID, bool bDoDrawBottom, bool bDoDrawRight)
        {
            //If the specified column ID does not exist
            if(nColID < 0 || nColID >= m_nColCount)
            {
                return;
            }

            try
            {
                //For every row, execute the border setting
                for(int i = 0; i < m_nRowCount; i++)
                {
                    SetSpecialCellBorderDrawingType_Cell(nColID, i, bDoDrawBottom, bDoDrawRight);
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show("<GridAreaControl::SetSpecialCellBorderDrawingType_Column>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);
                throw;
            }
        }

        //Set special cell border style for all cells of specified row
        private void SetSpecialCellBorderDrawingType_Row(int nRowID, bool bDoDrawBottom, bool bDoDrawRight)
        {
            //If the specified row ID does not exist
            if(nRowID < 0 || nRowID >= m_nRowCount)
            {
                return;
            }

            try
            {
                //For every column, execute the border setting
                for(int i = 0; i < m_nColCount; i++)
                {
                    SetSpecialCellBorderDrawingType_Cell(i, nRowID, bDoDrawBottom, bDoDrawRight);
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show("<GridAreaControl::SetSpecialCellBorderDrawingType_Row>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);
                throw;
            }
        }

        //Set special cell border style for a specified cell
        private void SetSpecialCellBorderDrawingType_Cell(int nColID, int nRowID, bool bDoDrawBottom, bool bDoDrawRight)
        {
            try
            {
                string strKey = GetKeyFromCellIndices(nColID, nRowID);
                GridAreaCell cell;
                if (m_CellDic.ContainsKey(strKey))
                {
                    cell = m_CellDic[strKey];
                }
                else
                {
                    cell = new GridAreaCell();
                }
                if(bDoDrawBottom == true && bDoDrawRight == true)
                {
                    cell.CellBorderDrawingTyp = CellBorderDrawingType.Both;
                }
                else if(bDoDrawBottom == true && bDoDrawRight == false)
                {
                    cell.CellBorderDrawingTyp = CellBorderDrawingType.BottomOnly;
                }
                else if(bDoDrawBottom == false && bDoDrawRight == true)
                {
                    cell.CellBorderDrawingTyp = CellBorderDrawingType.RightOnly;
                }
                else
                {
                    cell.CellBorderDrawingTyp = CellBorderDrawingType.NoBorder;
                }
                if(m_CellDic.ContainsKey(strKey))
                {
                    m_CellDic[strKey] = cell;
                }
                else
                {
                    m_CellDic.Add(strKey, cell);
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show("<GridAreaControl::SetSpecialCellBorderDrawingType_Cell>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);
                throw;
            }
        }

        #endregion


        #region Friend methods

        //Perform column and arrow initializtion
        public void InitializeColumnAndRowInfo()
        {
            //Initialize the array indicating left X coordinate of each column
            InitializeColLeftXArray();

            //Initialize the array indicating top Y coordinate of each row
            InitializeRowTopYArray();

            //Calculate m_nScrollableColCount
            InitializeScrollableColCount();

            //Calculate m_nScrollableRowCount
            InitializeScrollableRowCount();

            //Set the initial value which indicate current left most column and top most row
            m_nCurLeftColIndex = m_nFixedColCount;
            m_nCurTopRowIndex = m_nFixedRowCount;
        }

        //Calculate left X coordinate of column
        public int GetLeftX(int nCol, bool bAdjustDragging)
        {
            //When definition of columns are not initialized
            if(m_ColLeftXArray == null)
            {
                return 0;
            }

            //Get the width of the fixed columns
            int nFixedColsTotalWidth = GetFixedColsTotalWidth();

            int nX = 0;
            if(nCol >= m_nFixedColCount && nCol < m_ColLeftXArray.Length)
            {
                if(m_nCurLeftColIndex > m_nFixedColCount && m_nCurLeftColIndex < m_ColLeftXArray.Length)
                {
                    //Get X value from the column adjuscting it with the scrolled value
                    nX = nFixedColsTotalWidth + m_ColLeftXArray[nCol] - m_ColLeftXArray[m_nCurLeftColIndex];
                }
                else
                {
                    //Return the original value
                    nX = m_ColLeftXArray[nCol];
                }
            }
            else if(nCol >= 0 && nCol < m_nFixedColCount)
            {
                //Get the X value of the designated fixed column
                nX = m_ColLeftXArray[nCol];
            }

            //Apply the dragging value if the column is being resized by dragging
            if(bAdjustDragging && m_bDraggingColEdge && nCol > m_nDraggingEdgeColIndex)
            {
                nX += m_nEdgeDraggingDistance;
            }
            
            return nX;
        }

        //Calculate top Y coordinate of row
        public int GetTopY(int nRow, bool bAdjustDragging)
        {
            //When definition of rows are not initialized
            if(m_RowTopYArray == null)
            {
                return 0;
            }

            //Get the height of the fixed rows
            int nFixedRowsTotalHeight = GetFixedRowsTotalHeight();

            int nY = 0;
            if(nRow >= m_nFixedRowCount && nRow < m_RowTopYArray.Length)
            {
                if(m_nCurTopRowIndex > m_nFixedRowCount)
                {
                    //Get Y value from the row adjuscting it with the scrolled value
                    nY = nFixedRowsTotalHeight + m_RowTopYArray[nRow] - m_RowTopYArray[m_nCurTopRowIndex];
                }
                else
                {
                    //Return the original value
                    nY = m_RowTopYArray[nRow];
                }
            }
            else if(nRow >= 0 && nRow < m_nFixedRowCount)
            {
                //Get the Y value of the designated fixed row
                nY = m_RowTopYArray[nRow];
            }

            //Apply the dragging value if the row is being resized by dragging
            if(bAdjustDragging && m_bDraggingRowEdge && nRow > m_nDraggingEdgeRowIndex)
            {
                nY += m_nEdgeDraggingDistance;
            }

            return nY;
        }

        //Get cell value
        public string GetCellValue(int nCol, int nRow)
        {
            string strRetVal = "";

            string strCellID = GetKeyFromCellIndices(nCol, nRow);
            if(m_CellDic.ContainsKey(strCellID))
            {
                strRetVal = m_CellDic[strCellID].Value;
            }

            return strRetVal;
        }

        //Set cell value
        public void SetCellValue(int nCol, int nRow, string strValue)
        {
            try
            {
                if(nCol < 0 || nCol >= m_nColCount || nRow < 0 || nRow >= m_nRowCount)
                {
                    return;
                }

                string strKey = GetKeyFromCellIndices(nCol, nRow);
                if(m_CellDic.ContainsKey(strKey))
                {
                    m_CellDic[strKey].Value = strValue;
                }
                else
                {
                    GridAreaCell cell = new GridAreaCell();
                    cell.Value = strValue;
                    m_CellDic.Add(strKey, cell);
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show("<GridAreaControl::SetCellValue>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);
                throw;
            }
        }

        //Select the next cell of currently selected cell
        public void SelectNextCellOfSelectedCell()
        {
            //Get the current selected cell row index
            int nColID = -1, nRowID = -1;
            GetMostBottomRightSelectedCellIndices(ref nColID, ref nRowID);
            if(nColID == -1 || nRowID == -1)
            {
                return;
            }

            //If there is no more cell
            if(nRowID == m_nRowCount - 1)
            {
                ((MyDataGridView)this.Parent).InitiateCellEndEditEvent(nColID, nRowID);
                Invalidate();
                return;
            }

            int nNextRowID = nRowID + 1;

            //If the target row is a merge cell
            if(IsMergeChildCell(nColID, nNextRowID))
            {
                int nAdjustedRowID = -1;
                if(!AdjustSelectingRowID(nColID, nNextRowID, true, ref nAdjustedRowID))
                {
                    return;
                }
                nNextRowID = nAdjustedRowID;
            }

            //Deselect all
            DeselectAllCells();

            //Select a new cell
            SelectThisCell(nColID, nNextRowID);

            //If the cell is not readonly
            if(!IsThisCellReadOnly(nColID, nNextRowID))
            {
                //Trigger the CellEndEdit event to keep the changed value
                ((MyDataGridView)this.Parent).InitiateCellEndEditEvent(nColID, nRowID);

                //Start the modification of the next cell
                m_TextInputLib.StartTextModification(nColID, nNextRowID, GetThisCellRectangle(nColID, nNextRowID),
                    GetCellValue(nColID, nNextRowID), m_DefaultCellStyle.BackColor);
            }

            //Redraw the selected row
            Invalidate();
        }

        //Set special column width of a column
        public void SetSpecialColWidth(int nColID, int nWidth)
        {
            //If the column index is out of range
            if(nColID < 0 || nColID >= m_nColCount)
            {
                throw new ArgumentOutOfRangeException("nColID", "Specified column index is out of range");
            }

            try
            {
                //If it is not default size
                if(nWidth != m_nDefaultCellWidth)
                {
                    if(m_SpecialColWidthDic.ContainsKey(nColID))
                    {
                        m_SpecialColWidthDic[nColID] = nWidth;
                    }
                    else
                    {
                        m_SpecialColWidthDic.Add(nColID, nWidth);
                    }
                }
                else        //If the specified with is the default size, remove it from the special .list
                {
                    if(m_SpecialColWidthDic.ContainsKey(nColID))
                    {
                        m_SpecialColWidthDic.Remove(nColID);
                    }
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show("<GridAreaControl::SetSpecialColWidth>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);
                throw;
            }
        }

        //Set special row height
        public void SetSpecialRowHeight(int nRowID, int nHeight)
        {
            //If the row index is out of range
            if(nRowID < 0 || nRowID >= m_nRowCount)
            {
                throw new ArgumentOutOfRangeException("nRowID", "Specified row index is out of range");
            }

            try
            {
                //If it is not default size
                if(nHeight != m_nDefaultCellHeight)
                {
                    if(m_SpecialRowHeightDic.ContainsKey(nRowID))
                    {
                        m_SpecialRowHeightDic[nRowID] = nHeight;
                    }
                    else
                    {
                        m_SpecialRowHeightDic.Add(nRowID, nHeight);
                    }
                }
                else        //If the specified height is the default size, remove it from the special .list
                {
                    if(m_SpecialRowHeightDic.ContainsKey(nRowID))
                    {
                        m_SpecialRowHeightDic.Remove(nRowID);
                    }
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show("<GridAreaControl::SetSpecialRowHeight>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);
                throw;
            }
        }

        //Process to handle PreviewKeyDown event
        public void OnPreviewKeyDown(Keys keyCode, bool bIsCtrlKeyPressed)
        {
            try
            {
                //Check the key code
                switch(keyCode)
                {
                    case Keys.Left :    //Cursor Left key
                        OnLeftKeyDown(bIsCtrlKeyPressed);
                        break;
                    case Keys.Right :    //Cursor Right key
                        OnRightKeyDown(bIsCtrlKeyPressed);
                        break;
                    case Keys.Up :    //Cursor Up key
                        OnUpKeyDown(bIsCtrlKeyPressed);
                        break;
                    case Keys.Down :    //Cursor Down key
                        OnDownKeyDown(bIsCtrlKeyPressed);
                        break;
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show("<GridAreaControl::OnPreviewKeyDown>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);
                throw;
            }
        }

        //Process to handle KeyDown event
        public void OnKeyDown(Keys keyCode)
        {
            try
            {
                //If it is Enter key
                if(keyCode == Keys.Enter)
                {
                    //Select the next cell
                    SelectNextCellOfSelectedCell();
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show("<GridAreaControl::OnKeyDown>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);
                throw;
            }
        }

        //Process to handle KeyUp event
        public void OnKeyUp(Keys keyCode)
        {
            try
            {
                
            }
            catch(Exception ex)
            {
                MessageBox.Show("<GridAreaControl::OnKeyUp>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);
                throw;
            }
        }

        //Validate the unconfirmed input
        public bool ValidateUnconfirmedInput(int nCol, int nRow, string strUnconfirmedValue)
        {
            return ValidateThisValue(strUnconfirmedValue);
        }

        //Apply the input value which has been confirmed to be valid
        public void ApplyValidatedInput(int nCol, int nRow, string strValue)
        {
            ApplyThisValue(nCol, nRow, strValue);
        }

        //Set the scroll value. In this method, the scroll value indicates the offset from the left
        //for horizontal scrollbar, and offset from the top for vertical scrollbar.
        //Reverse calculation of the value produced by GetCurrentScrollBarLocationRatio() method
        //using this method will give different value. It is caused by the offset inserted in the
        //calculation for making more space for scrolling to see the end line in the grid area
        //when the grid area is scrolled to the end.
        public void ApplyScrollValue(bool bIsHorizontal, int nMinValue, int nMaxValue, int nValue)
        {
            if(bIsHorizontal)
            {
                //Determine cells of which column will be displayed at the left most position in the grid area
                CalculateCurrentLeftColIndex(nMinValue, nMaxValue, nValue);
            }
            else
            {
                //Determine cells of which row will be displayed at the top most position in the grid area
                CalculateCurrentTopRowIndex(nMinValue, nMaxValue, nValue);
            }

            //If the editing is in progress, move the local text box to the place where it ought to be
            UpdateLocalTextBoxLocation();
        }

        //Set special foreground color
        public void SetSpecialCellForeColor(int nColID, int nRowID, Color color)
        {
            try
            {
                if(nColID >= 0 && nRowID == -1)     //For speicifed column
                {
                    SetSpecialCellForeColor_Column(nColID, color);
                }
                else if(nRowID >= 0 && nColID == -1)     //For speicifed row
                {
                    SetSpecialCellForeColor_Row(nRowID, color);
                }
                else        //For specified cell
                {
                    SetSpecialCellForeColor_Cell(nColID, nRowID, color);
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show("<GridAreaControl::SetSpecialCellForeColor>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);
                throw;
            }
        }

        //Set special foreground color for being selected
        public void SetSpecialCellSelectionForeColor(int nColID, int nRowID, Color color)
        {
            try
            {
                if (nColID >= 0 && nRowID == -1)     //For speicifed column
                {
                    SetSpecialCellSelectionForeColor_Column(nColID, color);
                }
                else if (nRowID >= 0 && nColID == -1)     //For speicifed row
                {
                    SetSpecialCellSelectionForeColor_Row(nRowID, color);
                }
                else        //For specified cell
                {
                    SetSpecialCellSelectionForeColor_Cell(nColID, nRowID, color);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("<GridAreaControl::SetSpecialCellSelectionForeColor>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);
                throw;
            }
        }

        //Set special background color
        public void SetSpecialCellBackColor(int nColID, int nRowID, Color color)
        {
            try
            {
                if(nColID >= 0 && nRowID == -1)     //For speicifed column
                {
                    SetSpecialCellBackColor_Column(nColID, color);
                }
                else if(nRowID >= 0 && nColID == -1)     //For speicifed row
                {
                    SetSpecialCellBackColor_Row(nRowID, color);
                }
                else        //For specified cell
                {
                    SetSpecialCellBackColor_Cell(nColID, nRowID, color);
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show("<GridAreaControl::SetSpecialCellBackColor>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);
                throw;
            }
        }

        //Set special background color for being selected
        public void SetSpecialCellSelectionBackColor(int nColID, int nRowID, Color color)
        {
            try
            {
                if (nColID >= 0 && nRowID == -1)     //For speicifed column
                {
                    SetSpecialCellSelectionBackColor_Column(nColID, color);
                }
                else if (nRowID >= 0 && nColID == -1)     //For speicifed row
                {
                    SetSpecialCellSelectionBackColor_Row(nRowID, color);
                }
                else        //For specified cell
                {
                    SetSpecialCellSelectionBackColor_Cell(nColID, nRowID, color);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("<GridAreaControl::SetSpecialCellSelectionBackColor>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);
                throw;
            }
        }

        //Set special alignment of value
        public void SetSpecialCellAlignment(int nColID, int nRowID, DataGridViewContentAlignment alignment)
        {
            try
            {
                if(nColID >= 0 && nRowID == -1)     //For speicifed column
                {
                    SetSpecialCellAlignment_Column(nColID, alignment);
                }
                else if(nRowID >= 0 && nColID == -1)     //For speicifed row
                {
                    SetSpecialCellAlignment_Row(nRowID, alignment);
                }
                else        //For specified cell
                {
                    SetSpecialCellAlignment_Cell(nColID, nRowID, alignment);
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show("<GridAreaControl::SetSpecialCellAlignment>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);
                throw;
            }
        }

        //Set special ReadOnly of cell
        public void SetSpecialCellReadOnly(int nColID, int nRowID, bool bIsReadOnly)
        {
            try
            {
                //If the function is applied to the whole table
                if(nColID == -1 && nRowID == -1)
                {
                    SetSpecialCellReadOnly_WholeTable(bIsReadOnly);
                }
                else if(nColID >= 0 && nRowID == -1)     //For speicifed column
                {
                    SetSpecialCellReadOnly_Column(nColID, bIsReadOnly);
                }
                else if(nRowID >= 0 && nColID == -1)     //For speicifed row
                {
                    SetSpecialCellReadOnly_Row(nRowID, bIsReadOnly);
                }
                else        //For specified cell
                {
                    SetSpecialCellReadOnly_Cell(nColID, nRowID, bIsReadOnly);
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show("<GridAreaControl::SetSpecialCellFont>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);
                throw;
            }
        }

        //Set special font for a cell
        public void SetSpecialCellFont(int nColID, int nRowID, string strName, float fSize, FontStyle fontStyle)
        {
            try
            {
                if(nColID >= 0 && nRowID == -1)     //For speicifed column
                {
                    SetSpecialCellFont_Column(nColID, strName, fSize, fontStyle);
                }
                else if(nRowID >= 0 && nColID == -1)     //For speicifed row
                {
                    SetSpecialCellFont_Row(nRowID, strName, fSize, fontStyle);
                }
                else        //For specified cell
                {
                    SetSpecialCellFont_Cell(nColID, nRowID, strName, fSize, fontStyle);
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show("<GridAreaControl::SetSpecialCellFont>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);
                throw;
            }
        }

        //Set special cell style for a column, a row or a cell
        public void SetSpecialCellStyle(int nColID, int nRowID, DataGridViewCellStyle cellStyle)
        {
            try
            {
                if(nColID >= 0 && nRowID == -1)     //For speicifed column
                {
                    SetSpecialCellStyle_Column(nColID, cellStyle);
                }
                else if(nRowID >= 0 && nColID == -1)     //For speicifed row
                {
                    SetSpecialCellStyle_Row(nRowID, cellStyle);
                }
                else        //For specified cell
                {
                    SetSpecialCellStyle_Cell(nColID, nRowID, cellStyle);
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show("<GridAreaControl::SetSpecialCellStyle>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);
                throw;
            }
        }

        //Set cell border drawing style for a cell
        public void SetSpecialCellBorderDrawingType(int nColID, int nRowID, bool bDoDrawBottom, bool bDoDrawRight)
        {
            try
            {
                if(nColID >= 0 && nRowID == -1)     //For speicifed column
                {
                    SetSpecialCellBorderDrawingType_Column(nColID, bDoDrawBottom, bDoDrawRight);
                }
                else if(nRowID >= 0 && nColID == -1)     //For speicifed row
                {
                    SetSpecialCellBorderDrawingType_Row(nRowID, bDoDrawBottom, bDoDrawRight);
                }
                else        //For specified cell
                {
                    SetSpecialCellBorderDrawingType_Cell(nColID, nRowID, bDoDrawBottom, bDoDrawRight);
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show("<GridAreaControl::SetSpecialCellBorderDrawingType>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);
                throw;
            }
        }

        //Get the current scroll bar location ratio against the height of scrollbar (0 - 1).
        //horizontal scroll bar for specifying columns, and vertical scrollbar for specifying rows.
        //Reverse calculation of the ApplyScrollValue() methodd using this value will give different value.
        //It is caused by the offset inserted in the calculation for making more space for scrolling
        //to see the end line in the grid area when the grid area is scrolled to the end.
        public float GetCurrentScrollBarLocationRatio(bool bIsHorizontal)
        {
            float fVal;

            if(bIsHorizontal)
            {
                fVal = GetCurrentHorizontalScrollBarLocationRatio();
            }
            else
            {
                fVal = GetCurrentVerticalScrollBarLocationRatio();
            }

            return fVal;
        }

        //Merge multiple cells in a specified range
        public bool MergeMultipleCells(int nStartColID, int nEndColID, int nStartRowID, int nEndRowID)
        {
            //If the input arguments are incorrect
            if(nStartColID < 0 || nStartColID >= m_nColCount)
            {
                return false;
            }
            if(nEndColID < 0 || nEndColID >= m_nColCount)
            {
                return false;
            }
            if(nStartRowID < 0 || nStartRowID >= m_nRowCount)
            {
                return false;
            }
            if(nEndRowID < 0 || nEndRowID >= m_nRowCount)
            {
                return false;
            }
            if(nStartColID > nEndColID || nStartRowID > nEndRowID)
            {
                return false;
            }

            try
            {
                //Create the merge member cell for each cell
                for(int nCol = nStartColID; nCol <= nEndColID; nCol++)
                {
                    for(int nRow = nStartRowID; nRow <= nEndRowID; nRow++)
                    {
                        string strKey = GetKeyFromCellIndices(nCol, nRow);
                        GridAreaCell cell;
                        if(m_CellDic.ContainsKey(strKey))
                        {
                            cell = m_CellDic[strKey];
                        }
                        else
                        {
                            cell = new GridAreaCell();
                        }

                        //The upper left cell should be a merge parent cell
                        if(nCol == nStartColID && nRow == nStartRowID)
                        {
                            cell.SetAsMergeParent(nEndColID - nStartColID + 1, nEndRowID - nStartRowID + 1);
                        }
                        else    //Other cell should be a merge child cell
                        {
                            cell.SetAsMergeChild(nStartColID, nStartRowID);
                        }

                        //Update the booking
                        if(m_CellDic.ContainsKey(strKey))
                        {
                            m_CellDic[strKey] = cell;
                        }
                        else
                        {
                            m_CellDic.Add(strKey, cell);
                        }
                    }
                }

                return true;
            }
            catch(Exception ex)
            {
                MessageBox.Show("<GridAreaControl::MergeMultipleCells>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);
                throw;
            }
        }

        //Clear merge member cells of a specified cell index
        public bool ClearMergedCells(int nStartColID, int nStartRowID)
        {
            try
            {
                //Check if the cell from the specified index is the parent cell or not
                string strKey = GetKeyFromCellIndices(nStartColID, nStartRowID);
                if(!m_CellDic.ContainsKey(strKey))
                {
                    return false;
                }
                GridAreaCell cell = m_CellDic[strKey];

                //Check if the cell is not a parent cell
                if(cell.GridCellTyp != GridCellType.MergeParent)
                {
                    return false;
                }

                //Get the range of the parent cell
                int nRangeColStartIndex = nStartColID;
                int nRangeRowStartIndex = nStartRowID;
                int nRangeColCount = cell.MergedColCount;
                int nRangeRowCount = cell.MergedRowCount;

                //Clear the merged child cells
                for(int nCol = nRangeColStartIndex; nCol < nRangeColStartIndex + nRangeColCount; nCol++)
                {
                    for(int nRow = nRangeRowStartIndex; nRow < nRangeRowStartIndex + nRangeRowCount; nRow++)
                    {
                        string strChildKey = GetKeyFromCellIndices(nCol, nRow);
                        if(m_CellDic.ContainsKey(strChildKey))
                        {
                            m_CellDic[strChildKey].ClearMerge();
                        }
                    }
                }

                return true;
            }
            catch(Exception ex)
            {
                MessageBox.Show("<GridAreaControl::MergeMultipleCells>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);
                throw;
            }
        }

        //Adjust the width of columns according to the cells' value
        public void AdjustColWidthsAutomatically()
        {
            try
            {
                //Adjust the width for every column
                for(int nColID = 0; nColID < m_nColCount; nColID++)
                {
                    AdjustThisColWidthAutomatically(nColID);
                }

                //Initialize the array indicating left X coordinate of each column
                InitializeColLeftXArray();
            }
            catch(Exception ex)
            {
                MessageBox.Show("<GridAreaControl::AdjustColWidthsAutomatically>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);
                throw;
            }
        }

        //Adjust the hegiht of rows according to the cells' value
        public void AdjustRowHeightsAutomatically()
        {
            try
            {
                //Adjust the height for every row
                for(int nRowID = 0; nRowID < m_nRowCount; nRowID++)
                {
                    AdjustThisRowHeightAutomatically(nRowID);
                }

                //Initialize the array indicating top Y coordinate of each row
                InitializeRowTopYArray();
            }
            catch(Exception ex)
            {
                MessageBox.Show("<GridAreaControl::AdjustRowHeightsAutomatically>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);
                throw;
            }
        }

        //Return current cell index
        public bool GetCurrentCellIndex(ref int nColID, ref int nRowID)
        {
            //Get the current selected cell indices
            int nTmpColID = -1, nTmpRowID = -1;
            GetMostBottomRightSelectedCellIndices(ref nTmpColID, ref nTmpRowID);

            //Get the return value
            if(nTmpColID != -1 && nTmpRowID != -1)
            {
                nColID = nTmpColID;
                nRowID = nTmpRowID;

                return true;
            }

            return false;
        }
  
        //Get the unconfirmed input
        public string GetDirtyValue()
        {
            return m_TextInputLib.DirtyValue;
        }

        //Return true if the designated cell is selected
        public bool IsThisCellSelected(int nCol, int nRow)
        {
            if(m_CurSelectedCellKeys == null)
            {
                return false;
            }

            string strKey = GetKeyFromCellIndices(nCol, nRow);
            bool bRetVal = false;
            foreach(string strCell in m_CurSelectedCellKeys)
            {
                if(strCell == strKey)
                {
                    bRetVal = true;
                    break;
                }
            }

            return bRetVal;
        }

        //Deselect all the cells
        public void DeselectAllCells()
        {
            try
            {
                List<string> deletingKeys = new List<string>();
                foreach(string strKey in m_CellDic.Keys)
                {
                    GridAreaCell cell = m_CellDic[strKey];
                    if(cell.Selected == true)
                    {
                        cell.Selected = false;
                        if(cell.IsEmpty())      //If there is no special settings, delete it
                        {
                            deletingKeys.Add(strKey);
                        }
                    }
                }
                foreach(string strKey in deletingKeys)
                {
                    m_CellDic.Remove(strKey);
                }
                m_CurSelectedCellKeys = null;
            }
            catch(Exception ex)
            {
                MessageBox.Show("<GridAreaControl::DeselectAllCells>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);
            }
        }

        //Select the designated cell
        public void SelectThisCell(int nCol, int nRow)
        {
            try
            {
                //If the target cell is a merge child cell
                if(IsMergeChildCell(nCol, nRow) == true)
                {
                    return;
                }

                //Update the booking for specifying the cell to be selected
                string strKey = GetKeyFromCellIndices(nCol, nRow);
                if(m_CellDic.ContainsKey(strKey))
                {
                    m_CellDic[strKey].Selected = true;
                }
                else
                {
                    GridAreaCell cell = new GridAreaCell();
                    cell.Selected = true;
                    m_CellDic.Add(strKey, cell);
                }

                //Register the selected cell into the array for performance
                if(m_CurSelectedCellKeys == null)
                {
                    m_CurSelectedCellKeys = new string[1];
                    m_CurSelectedCellKeys[0] = strKey;
                }
                else
                {
                    //Register the cell key if it is not in the array already
                    bool bInclusive = false;
                    foreach(string strCell in m_CurSelectedCellKeys)
                    {
                        if(strCell == strKey)
                        {
                            bInclusive = true;
                            break;
                        }
                    }
                    if(bInclusive == false)
                    {
                        Array.Resize(ref m_CurSelectedCellKeys, m_CurSelectedCellKeys.Length + 1);
                        m_CurSelectedCellKeys[m_CurSelectedCellKeys.Length - 1] = strKey;
                    }
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show("<GridAreaControl::SelectThisCell>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);
            }
        }

        //Adjust the left-most column and the top-most row so that the designated cell is displayed
        public void AdjustCurrentLeftOrTopCellToThisCell(int nCol, int nRow)
        {
            //If the cell indices are invalid in the grid
            if(nCol < 0 || nCol > m_nColCount - 1 || nRow < 0 || nRow > m_nRowCount - 1)
            {
                return;
            }

            //Get the location and size of the cell
            int nColLeftX = GetLeftX(nCol, false), nRowTopY = GetTopY(nRow, false);
            int nColWidth = GetColWidth(nCol, -1, false), nRowHeight = GetRowHeight(nRow, -1, false);

            //Get the size of the fixed area of the grid
            int nFixedColsTotalWidth = GetFixedColsTotalWidth();
            int nFixedRowsTotalHeight = GetFixedRowsTotalHeight();

            //If the column is not displayed
            if(nColLeftX < nFixedColsTotalWidth)
            {
                //Scroll the table to the right so that it can be displayed
                for(int i = m_nCurLeftColIndex; i >= nCol; i--)
                {
                    //Calculate the location of X starting from the left most column and moving column by column
                    int nAdjustedX = GetLeftX(nCol, false) - GetLeftX(i, false) + nFixedColsTotalWidth;

                    //If the cell can be displayed if it appears at the most left position
                    if(i > nCol && nAdjustedX >= nFixedColsTotalWidth && (nAdjustedX + nColWidth) <= Width)
                    {
                        m_nCurLeftColIndex = i;
                        break;
                    }
                    if(i == nCol)
                    {
                        m_nCurLeftColIndex = nCol;
                    }
                }
            }
            else if(nColLeftX + nColWidth > Width)
            {
                //Scroll the table to the left so that it can be displayed
                for(int i = m_nCurLeftColIndex + 1; i <= nCol; i++)
                {
                    //Calculate the location of X starting from the left most column and moving column by column
                    int nAdjustedX = GetLeftX(nCol, false) - GetLeftX(i, false) + nFixedColsTotalWidth;

                    //If the cell can be displayed if it appears at the most left position
                    if(i < nCol && (nAdjustedX + nColWidth) <= Width)
                    {
                        m_nCurLeftColIndex = i;
                        break;
                    }
                    if(i == nCol)
                    {
                        m_nCurLeftColIndex = nCol;
                    }
                }
            }

            //If the row is not displayed
            if(nRowTopY < nFixedRowsTotalHeight)
            {
                //Scroll the table to the bottom so that it can be displayed
                for(int i = m_nCurTopRowIndex; i >= nRow; i--)
                {
                    //Calculate the location of Y starting from the top most row and moving row by row
                    int nAdjustedY = GetTopY(nRow, false) - GetTopY(i, false) + nFixedRowsTotalHeight;

                    //If the cell can be displayed if it appears at the most top position
                    if(i > nRow && nAdjustedY >= nFixedRowsTotalHeight && (nAdjustedY + nRowHeight) <= Height)
                    {
                        m_nCurTopRowIndex = i;
                        break;
                    }
                    if(i == nRow)
                    {
                        m_nCurTopRowIndex = nRow;
                    }
                }
            }
            else if(nRowTopY + nRowHeight > Height)
            {
                //Scroll the table to the top so that it can be displayed
                for(int i = m_nCurTopRowIndex + 1; i <= nRow; i++)
                {
                    //Calculate the location of Y starting from the top most row and moving row by row
                    int nAdjustedY = GetTopY(nRow, false) - GetTopY(i, false) + nFixedRowsTotalHeight;

                    //If the cell can be displayed if it appears at the most top position
                    if(i < nRow && (nAdjustedY + nRowHeight) <= Height)
                    {
                        m_nCurTopRowIndex = i;
                        break;
                    }
                    if(i == nRow)
                    {
                        m_nCurTopRowIndex = nRow;
                    }
                }
            }
        }

        //Delete a range of columns
        public bool DeleteColumns(int nStartColID, int nEndColID)
        {
            try
            {
                //If all columns are to be removed
                if(nStartColID == -1)
                {
                    nStartColID = 0;
                }
                if(nEndColID == -1)
                {
                    nEndColID = m_nColCount - 1;
                }

                //If the start column is after the end column
                if(nStartColID > nEndColID)
                {
                    return false;
                }

                //Create a list containing the cells which will be deleted
                string[] arrRemovingKeys = null;
                foreach(string strKey in m_CellDic.Keys)
                {
                    //Get the column and row index
                    int nCol = -1, nRow = -1;
                    GetCellIncidesFromKey(strKey, ref nCol, ref nRow);

                    //If it is the column which will be deleted
                    if(nCol >= nStartColID && nCol <= nEndColID)
                    {
                        //If this is the first to be removed
                        if(arrRemovingKeys == null)
                        {
                            arrRemovingKeys = new string[1];
                        }
                        else
                        {
                            Array.Resize(ref arrRemovingKeys, arrRemovingKeys.Length + 1);
                        }
                        arrRemovingKeys[arrRemovingKeys.Length - 1] = strKey;
                    }
                }

                //Remove all cells
                if(arrRemovingKeys != null)
                {
                    foreach(string strKey in arrRemovingKeys)
                    {
                        m_CellDic.Remove(strKey);
                    }
                }

                //Remove the information of the column
                m_nColCount -= (nEndColID - nStartColID + 1);

                return true;
            }
            catch(Exception ex)
            {
                MessageBox.Show("<GridAreaControl::DeleteColumns>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);
                return false;
            }
        }

        //Delete a column
        public bool DeleteThisColumn(int nColID)
        {
            try
            {
                //If the column index is out of range
                if(nColID < 0 || nColID >= m_nColCount)
                {
                    return false;
                }


                //Create a list containing the cells which will be deleted
                string[] arrRemovingKeys = null;
                foreach(string strKey in m_CellDic.Keys)
                {
                    //Get the column and row index
                    int nCol = -1, nRow = -1;
                    GetCellIncidesFromKey(strKey, ref nCol, ref nRow);

                    //If it is the column which will be deleted
                    if(nCol == nColID || nCol == m_nColCount - 1)
                    {
                        //If this is the first to be removed
                        if(arrRemovingKeys == null)
                        {
                            arrRemovingKeys = new string[1];
                        }
                        else
                        {
                            Array.Resize(ref arrRemovingKeys, arrRemovingKeys.Length + 1);
                        }
                        arrRemovingKeys[arrRemovingKeys.Length - 1] = strKey;
                    }
                }

                //Remove cells in the column
                if(arrRemovingKeys != null)
                {
                    foreach(string strKey in arrRemovingKeys)
                    {
                        m_CellDic.Remove(strKey);
                    }
                }

                //Remove the information of the column
                m_nColCount--;

                return true;
            }
            catch(Exception ex)
            {
                MessageBox.Show("<GridAreaControl::DeleteThisColumn>" + "Exception source: " + ex.Source +
                    " Error type: " + ex.GetType().ToString() + " Message: " + ex.Message);
                return false;
            }
        }

        //Clear the text modification, which will eliminate dirty values. Please call this function
        //when the data grid view is commited so that the dirty values will not be displayed when
        //the grid view control looses the focus when it is resumed.
        public void ClearTextModification()
        {
            //Clear the dirty values
            m_TextInputLib.ClearTextModification();
        }

        #endregion
    }
}
