/*
 * Holds one station's name, stop type and line links as plain data; the parameterless constructor
 * gives defaults, the seven-argument one sets every field, and afterwards every value except the
 * name can be changed through its property.
 */
using System;

namespace OuDiaInterface
{
    class StationElement
    {
        string m_strName;
        StopType m_StopType;
        /// <summary>
        /// -1 is the default when no line ID is given, in this field and in the two line ID fields
        /// below.
        /// </summary>
        int m_nIncludedLineID;
        bool m_bIsBranching;
        bool m_bIsMerging;
        int m_nBranchingLineID;
        int m_nMergingLineID;

        public StationElement()
        {
            m_strName = "";
            // Defaults to HatsuChaku rather than the zero-valued Hatsu member.
            m_StopType = StopType.HatsuChaku;
            m_nIncludedLineID = -1;
            m_bIsBranching = false;
            m_bIsMerging = false;
            m_nBranchingLineID = -1;
            m_nMergingLineID = -1;
        }

        /// <summary>
        /// Copies the arguments as given with no checks, so strName may be null and the IDs may
        /// hold any value.
        /// </summary>
        public StationElement( String strName, StopType stopType, int nIncludedLineID,
            bool bIsBranching, bool bIsMerging, int nBranchingLineID, int nMergingLineID )
        {
            m_strName = strName;
            m_StopType = stopType;
            m_nIncludedLineID = nIncludedLineID;
            m_bIsBranching = bIsBranching;
            m_bIsMerging = bIsMerging;
            m_nBranchingLineID = nBranchingLineID;
            m_nMergingLineID = nMergingLineID;
        }

        /// <summary>
        /// Read-only: the name is fixed once the object is constructed.
        /// </summary>
        public string Name
        {
            get { return m_strName; }
        }

        public StopType StpTyp
        {
            get { return m_StopType; }
            set { m_StopType = value; }
        }

        public int IncludedLineID
        {
            get { return m_nIncludedLineID; }
            set { m_nIncludedLineID = value; }
        }

        public bool IsBranching
        {
            get { return m_bIsBranching; }
            set { m_bIsBranching = value; }
        }

        public bool IsMerging
        {
            get { return m_bIsMerging; }
            set { m_bIsMerging = value; }
        }

        public int BranchingLineID
        {
            get { return m_nBranchingLineID; }
            set { m_nBranchingLineID = value; }
        }

        public int MergingLineID
        {
            get { return m_nMergingLineID; }
            set { m_nMergingLineID = value; }
        }
    }
}
