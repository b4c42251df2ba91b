/*
 * Keeps one loaded sub line as an optional start station name, an optional end station name and an
 * ordered list of intermediate station names. Stations are appended one at a time with
 * AddIntermediateStation and are read back by count and index or tested by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace OuDiaInterface
{
    class LoadedSubLineInfo
    {
        /// <summary>
        /// Both end names start as empty strings, which IsBranchingAndMergingSubLine reads as "not
        /// set".
        /// </summary>
        public LoadedSubLineInfo()
        {
            m_strStartStnName = "";
            m_strEndStnName = "";
            m_StationNames = new List<string>();
        }

        public string StartStnName
        {
            get { return m_strStartStnName; }
            set { m_strStartStnName = value; }
        }

        public string EndStnName
        {
            get { return m_strEndStnName; }
            set { m_strEndStnName = value; }
        }
        /// <summary>
        /// Duplicate names are accepted. On failure a message box is shown and the exception is
        /// rethrown, so the caller still sees it.
        /// </summary>
        public void AddIntermediateStation(string strStationName)
        {
            try
            {
                m_StationNames.Add(strStationName);
            }
            catch (Exception exc)
            {
                System.Windows.Forms.MessageBox.Show("Exception Occured at LoadedSubLineInfo.AddIntermediateStation : " + exc.Message,
                                                        "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                throw;
            }
        }
        public bool ContainsThisStationName(string strStationName)
        {
            // IndexOf uses default string equality, so the match is exact and case-sensitive; a
            // name at any position gives true.
            return !(m_StationNames.IndexOf(strStationName) == -1);
        }
        public bool IsBranchingAndMergingSubLine()
        {
            // True only when both end names are non-empty; for example, start "A" with end ""
            // gives false. A null assigned through a property compares unequal to "" and so counts
            // as set.
            return (m_strStartStnName != "" && m_strEndStnName != "");
        }
        public int GetStationNameCount()
        {
            return m_StationNames.Count;
        }
        public string GetThisStationName(int nIndex)
        {
            // An out-of-range index returns "" instead of throwing, so an invalid index cannot be
            // told apart from a stored empty name.
            if (nIndex >= 0 && nIndex < m_StationNames.Count)
            {
                return m_StationNames[nIndex];
            }
            else
            {
                return "";
            }
        }


        private string m_strStartStnName;
        private string m_strEndStnName;
        private List<string> m_StationNames;

    }
}
