/*
 * Holds one cell's selection flag, text value, border drawing choice and merge state. A merge
 * parent records how many columns and rows it spans, while a merge child records the column and
 * row IDs of its parent. SetAsMergeParent, SetAsMergeChild and ClearMerge each rewrite all four
 * merge fields at once, so the counts and parent IDs always match the cell type.
 */
namespace MyDataGridView
{
    public enum GridCellType
    {
        Normal, MergeParent, MergeChild
    };

    // A list of cells will construct a pseudo grid area.
    public enum CellBorderDrawingType
    {
        /// <summary>
        /// Both is the constructor default, and IsEmpty treats it as the unchanged state.
        /// </summary>
        Both, BottomOnly, RightOnly, NoBorder
    }

    public class GridAreaCell
    {
        // Member fields
        private  bool                 m_bSelected; 
        private  string               m_strValue; 
        private  GridCellType         m_GridCellType; 
        private  CellBorderDrawingType m_CellBorderDrawingType; 
        private  int                  m_nMergedColCount; // When this cell is not a merge parent, it is 0.
        /// <summary>
        /// Like the column count, this is nonzero only after SetAsMergeParent; the other two merge
        /// methods reset it to 0.
        /// </summary>
        private  int                  m_nMergedRowCount; 
        // m_nMergeedParentColID and m_nMergedParentRowID will be valid only if 
        // the m_GridCellType is GridCellType.MergeChild.
        private  int                  m_nMergedParentColID;
        private  int                  m_nMergedParentRowID;
        
        // Defualt constructor
        public GridAreaCell()
        {
            m_bSelected = false;             
            m_strValue = ""; 
            m_GridCellType = GridCellType.Normal; 
            m_CellBorderDrawingType = CellBorderDrawingType.Both; 
            m_nMergedColCount = 0;
            m_nMergedRowCount = 0;
            // -1 means there is no parent; only SetAsMergeChild stores any other value.
            m_nMergedParentColID = -1;
            m_nMergedParentRowID = -1;             
        }

        // Properties
        public bool Selected
        {
            get
            {
                return m_bSelected;
            }
            set
            {
                m_bSelected = value;
            }
        }

        public string Value
        {
            get
            {
                return m_strValue;
            }
            set
            {
                m_strValue = value;
            }
        }

        /// <summary>
        /// This is read-only so that the type can change only through the merge methods, which keep
        /// the related fields in step.
        /// </summary>
        public GridCellType GridCellTyp
        {
            get
            {
                return m_GridCellType;
            }
        }

        public CellBorderDrawingType CellBorderDrawingTyp
        {
            get
            {
                return m_CellBorderDrawingType;
            }
            set
            {
                m_CellBorderDrawingType = value;
            }
        }

        public int MergedColCount
        {
            get
            {
                return m_nMergedColCount;
            }
        }

        public int MergedRowCount
        {
            get
            {
                return m_nMergedRowCount;
            }
        }
        
        public int MergedParentColID
        {
            get
            {
                return m_nMergedParentColID;
            }
        }

        public int MergedParentRowID
        {
            get
            {
                return m_nMergedParentRowID;
            }
        }

        // Member methods. This is not so elegant with duplicate code.
        public bool IsEmpty()
        {
            // Selection and the merge fields are ignored here. A selected normal cell with an
            // empty value and Both borders still counts as empty, while any merge parent or child
            // is never empty, even with no text.
            if ((m_GridCellType          == GridCellType.Normal   ) &&
                (m_strValue              == "") &&
                (m_CellBorderDrawingType == CellBorderDrawingType.Both))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The counts are stored without any check. Unlike a child, a parent keeps its value, and
        /// no neighbouring cell is changed here.
        /// </summary>
        public void SetAsMergeParent(int nMergeColCount, int nMergeRowCount)
        {
            m_GridCellType         = GridCellType.MergeParent;
            m_nMergedColCount      = nMergeColCount;
            m_nMergedRowCount      = nMergeRowCount;
            m_nMergedParentColID   = -1;
            m_nMergedParentRowID   = -1;                   
        }

        public void SetAsMergeChild(int nMergedParentColID, int nMergedParentRowID)
        {
            m_GridCellType         = GridCellType.MergeChild;
            m_nMergedColCount      = 0;
            m_nMergedRowCount      = 0;
            m_nMergedParentColID   = nMergedParentColID;
            m_nMergedParentRowID   = nMergedParentRowID;
            // When a cell's GridCellType is GridCellType.MergeChild, 
            // the cell does not have any value.
            m_strValue             = "";             
        }

        /// <summary>
        /// This also clears the value, so a former parent loses its text. Border type and selection
        /// are left unchanged.
        /// </summary>
        public void ClearMerge()
        {
            m_GridCellType         = GridCellType.Normal;             
            m_nMergedColCount      = 0; 
            m_nMergedRowCount      = 0;
            m_nMergedParentColID   = -1;
            m_nMergedParentRowID   = -1;
            m_strValue             = "";
        }
    }     
}
