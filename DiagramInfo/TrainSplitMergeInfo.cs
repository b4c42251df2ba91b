/*
 * Keeps, per train ID, a list of paired start and end station names and stores them to and from
 * XML. TrainSplitMergeItem holds one train's pairs in two index-aligned lists. TrainSplitMergeInfo
 * maps train IDs to those items and forwards most calls by ID; for an ID it does not hold, it
 * returns an empty string, -1 or false. GetXml and SetXml persist the data, and CopyAllItems and
 * CopyAllItemsOnThisTrain copy it between instances. CleanupUnnecessaryInfo drops pairs whose
 * stations are not in a given list. The info class also derives a base train ID and a zero-based
 * cars index from a train ID that contains a culture-dependent marker string.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Globalization;
using FunctionLib;

namespace DiagramInfo
{
    /// <summary>
    /// One train's pairs: index i of the start list pairs with index i of the end list, and every
    /// method that adds, removes or changes pairs touches both lists together, so they stay the
    /// same length.
    /// </summary>
    public class TrainSplitMergeItem
    {
        /// <summary>
        /// Train ID this item belongs to; TrainSplitMergeInfo.SetXml also uses it as the dictionary
        /// key when loading.
        /// </summary>
        private string strTrnID;

        private List<string> startStnNameList;

        private List<string> endStnNameList;

        public TrainSplitMergeItem()
        {
            strTrnID = "";
            startStnNameList = new List<string>();
            endStnNameList = new List<string>();
        }

        public TrainSplitMergeItem(string strTrnID)
        {
            this.strTrnID = strTrnID;
            startStnNameList = new List<string>();
            endStnNameList = new List<string>();
        }

        public string TrnID
        {
            get { return strTrnID; }
            set { strTrnID = value; }
        }

        /// <summary>
        /// Writes TrnID, then StStnLst, then EdStnLst as children in that fixed order, each list
        /// holding one Stn element per name; SetXml reads them back by position, so this order must
        /// not change.
        /// </summary>
        public XmlElement GetXml(XmlDocument doc)
        {
            XmlElement tscSET = doc.CreateElement("TrainSplitMergeItem");

            XmlElement trnIDELM = doc.CreateElement("TrnID");
            tscSET.AppendChild(trnIDELM);
            trnIDELM.AppendChild(doc.CreateTextNode(strTrnID));

            XmlElement startStnLstELM = doc.CreateElement("StStnLst");
            tscSET.AppendChild(startStnLstELM);

            foreach (string strStartStn in startStnNameList)
            {
                XmlElement startStnELM = doc.CreateElement("Stn");
                startStnLstELM.AppendChild(startStnELM);
                startStnELM.AppendChild(doc.CreateTextNode(strStartStn));
            }

            XmlElement endStnLstELM = doc.CreateElement("EdStnLst");
            tscSET.AppendChild(endStnLstELM);

            foreach (string strEndStn in endStnNameList)
            {
                XmlElement endStnELM = doc.CreateElement("Stn");
                endStnLstELM.AppendChild(endStnELM);
                endStnELM.AppendChild(doc.CreateTextNode(strEndStn));
            }

            return tscSET;
        }

        public void SetXml(XmlElement node)
        {
            XmlElement trnIDELM, stStnLstRNode, edStnLstRNode;

            // Children are read by position, not by name: TrnID first, then the start list, then
            // the end list, as GetXml writes them; a TrnID or Stn element with no text child makes
            // FirstChild null and throws.
            trnIDELM = (XmlElement)node.FirstChild;
            strTrnID = trnIDELM.FirstChild.Value;
            // Existing pairs are cleared so that loading replaces the item's contents rather than
            // appending to them.
            startStnNameList.Clear();
            endStnNameList.Clear();
            stStnLstRNode = (XmlElement)trnIDELM.NextSibling;
            for (XmlNode stStnNode = stStnLstRNode.FirstChild; stStnNode != null ; stStnNode = stStnNode.NextSibling)
            {
                string strStartStnName = stStnNode.FirstChild.Value;
                startStnNameList.Add(strStartStnName);
            }

            edStnLstRNode = (XmlElement)stStnLstRNode.NextSibling;
            for (XmlNode edStnNode = edStnLstRNode.FirstChild; edStnNode != null; edStnNode = edStnNode.NextSibling)
            {
                string strEndStnName = edStnNode.FirstChild.Value;
                endStnNameList.Add(strEndStnName);
            }
        }

        /// <summary>
        /// Replaces this item's pairs with the source's pairs but leaves TrnID unchanged, so
        /// callers set the ID through the constructor; strings are immutable, so the two items
        /// share no changeable state afterward.
        /// </summary>
        public void CopyAllItems(TrainSplitMergeItem trnSplitMergeItem)
        {
            startStnNameList.Clear();
            endStnNameList.Clear();

            // Copies pair by pair through the source's index accessors, so both lists stay
            // aligned.
            for (int i = 0; i < trnSplitMergeItem.GetItemCount(); i++)
            {
                startStnNameList.Add(trnSplitMergeItem.GetStartStnName(i));
                endStnNameList.Add(trnSplitMergeItem.GetEndStnName(i));
            }
        }

        public void CleanupUnnecessaryInfo(List<string> stnNames)
        {
            // Walks backward so RemoveAt does not shift indices still to be visited; a pair is
            // dropped if either station is missing from stnNames, e.g. with stnNames {A, B} the
            // pair (A, C) is removed and (A, B) kept.
            for (int i = startStnNameList.Count - 1; i >= 0; i--)
            {
                string soCurrentStartStnName = startStnNameList[i];
                string soCurrentEndStnName = endStnNameList[i];

                if (!stnNames.Contains(soCurrentStartStnName) ||
                    !stnNames.Contains(soCurrentEndStnName))
                {
                    //削除しなければならない
                    startStnNameList.RemoveAt(i);
                    endStnNameList.RemoveAt(i);
                }
            }
        }

        public void AddNewItem(string strStartStnName, string strEndStnName)
        {
            // A pair with an empty start or end name is ignored without notice, so the caller
            // cannot tell whether it was added.
            if (strStartStnName == "" || strEndStnName == "")
            {
                return;
            }

            startStnNameList.Add(strStartStnName);
            endStnNameList.Add(strEndStnName);
        }

        public void RemoveAt(int nID)
        {
            // An out-of-range index is ignored rather than throwing; ModifyItem uses the same
            // guard.
            if (nID < 0 || nID >= startStnNameList.Count)
            {
                return;
            }

            startStnNameList.RemoveAt(nID);
            endStnNameList.RemoveAt(nID);
        }

        /// <summary>
        /// Unlike AddNewItem, this accepts empty names.
        /// </summary>
        public void ModifyItem(int nID, string strStartStnName, string strEndStnName)
        {
            if (nID < 0 || nID >= startStnNameList.Count)
            {
                return;
            }

            startStnNameList[nID] = strStartStnName;
            endStnNameList[nID] = strEndStnName;
        }

        public int GetItemCount()
        {
            return startStnNameList.Count;
        }

        /// <summary>
        /// An out-of-range index gives an empty string, the same value the info class returns for
        /// an unknown train.
        /// </summary>
        public string GetStartStnName(int nID)
        {
            string strRetStnName = "";
            if (nID >= 0 && nID < startStnNameList.Count)
            {
                strRetStnName = startStnNameList[nID];
            }

            return strRetStnName;
        }

        public string GetEndStnName(int nID)
        {
            string strRetStnName = "";
            if (nID >= 0 && nID < endStnNameList.Count)
            {
                strRetStnName = endStnNameList[nID];
            }

            return strRetStnName;
        }
    }

    /// <summary>
    /// Collection of TrainSplitMergeItem keyed by train ID.
    /// </summary>
    public class TrainSplitMergeInfo
    {
        // List of Train Split Merge Item.
        private Dictionary<string, TrainSplitMergeItem> 
            trnSplitMergeItemsDic;

        /// <summary>
        /// Captured once at construction; it selects the marker string that GetCarsIDFromTrainID
        /// and GetPureTrainIDFromTrainID search for, so a later change of the current culture does
        /// not affect an existing instance.
        /// </summary>
        private CultureInfo m_Culture;

        public TrainSplitMergeInfo()
        {
            trnSplitMergeItemsDic = new Dictionary<string, TrainSplitMergeItem>();
            m_Culture = System.Globalization.CultureInfo.CurrentCulture;
        }

        /// <summary>
        /// Items are appended in the dictionary's enumeration order.
        /// </summary>
        public XmlElement GetXml(XmlDocument doc)
        {
            XmlElement trnSplitMergeCollectionELM = doc.CreateElement("TrnSpltMgDtls");

            foreach (string strKey in trnSplitMergeItemsDic.Keys)
            {
                trnSplitMergeCollectionELM.AppendChild(trnSplitMergeItemsDic[strKey].GetXml(doc));
            }

            return trnSplitMergeCollectionELM;
        }

        public void SetXml(XmlElement node)
        {
            trnSplitMergeItemsDic.Clear();

            // Each child element becomes one item; Dictionary.Add throws if two children carry the
            // same TrnID.
            for (XmlNode trnSplitMergeElmNode = node.FirstChild; 
                trnSplitMergeElmNode != null;
                trnSplitMergeElmNode = trnSplitMergeElmNode.NextSibling)
            {
                TrainSplitMergeItem trnSplitMergeItem = new TrainSplitMergeItem();
                trnSplitMergeItem.SetXml((XmlElement)trnSplitMergeElmNode);
                trnSplitMergeItemsDic.Add(trnSplitMergeItem.TrnID, trnSplitMergeItem);
            }
        }

        public void ClearAllInfo()
        {
            trnSplitMergeItemsDic.Clear();
        }

        /// <summary>
        /// Deep copy: each source item is copied into a new item under the same key, so later edits
        /// to either instance do not affect the other.
        /// </summary>
        public void CopyAllItems(TrainSplitMergeInfo trnSplitMergeInfo)
        {
            trnSplitMergeItemsDic.Clear();
            Dictionary<string, TrainSplitMergeItem> tmpTrnSplitMergeItemsDic = 
                trnSplitMergeInfo.GetTrnSplitMergeItemsDic();

            foreach (string strKey in tmpTrnSplitMergeItemsDic.Keys)
            {
                TrainSplitMergeItem tmpTrnSplitMergeItem = tmpTrnSplitMergeItemsDic[strKey];
                TrainSplitMergeItem newTrnSplitMergeItem = new TrainSplitMergeItem(strKey);
                newTrnSplitMergeItem.CopyAllItems(tmpTrnSplitMergeItem);

                trnSplitMergeItemsDic.Add( strKey, newTrnSplitMergeItem );
            }
        }

        /// <summary>
        /// Copies only the entry for item.ID from the other instance. If the other instance has no
        /// entry, this one is left unchanged. If this instance already has an entry, its pairs are
        /// replaced in place; otherwise a new item is created and added.
        /// </summary>
        public void CopyAllItemsOnThisTrain(
            TrainItem item, TrainSplitMergeInfo trnSplitMergeInfo)
        {
            Dictionary<string, TrainSplitMergeItem> selfDic =
                GetTrnSplitMergeItemsDic();

            TrainSplitMergeItem selfTrainSplitMergeItem = null;

            if (selfDic.ContainsKey(item.ID))
            {
                selfTrainSplitMergeItem = selfDic[item.ID];
            }

            Dictionary<string, TrainSplitMergeItem> otherDic =
                trnSplitMergeInfo.GetTrnSplitMergeItemsDic();
            TrainSplitMergeItem otherTrainSplitMergeItem = null;

            if (otherDic.ContainsKey(item.ID))
            {
                otherTrainSplitMergeItem = otherDic[item.ID];
            }

            if (otherTrainSplitMergeItem != null)
            {
                if (selfTrainSplitMergeItem == null)
                {
                    selfTrainSplitMergeItem = new TrainSplitMergeItem(item.ID);
                }

                selfTrainSplitMergeItem.CopyAllItems(otherTrainSplitMergeItem);

                // Added only when newly created, since an existing entry is already in the
                // dictionary.
                if (!selfDic.ContainsKey(item.ID))
                {
                    selfDic.Add(item.ID, selfTrainSplitMergeItem);
                }
            }
        }

        public void CleanupUnnecessaryInfo(List<string> stnNames)
        {
            // Only the items' contents change, not the dictionary, so enumerating Keys here is
            // allowed; items left with no pairs stay in the dictionary, and FindSubCars returns
            // false for them.
            foreach (string strKey in trnSplitMergeItemsDic.Keys)
            {
                TrainSplitMergeItem trnSplitMergeItem =
                    trnSplitMergeItemsDic[strKey];

                trnSplitMergeItem.CleanupUnnecessaryInfo(stnNames);
            }
        }

        /// <summary>
        /// Creates the item on first use; if either name is empty the item ignores the pair, but a
        /// new empty item is still stored under the ID.
        /// </summary>
        public void AddNewItem(string strTrnID, string strStartStnName, string strEndStnName)
        {
            TrainSplitMergeItem trnSplitMergeItem;

            if (!trnSplitMergeItemsDic.ContainsKey(strTrnID))
            {
                trnSplitMergeItem = new TrainSplitMergeItem(strTrnID);
            }
            else
            {
                trnSplitMergeItem = trnSplitMergeItemsDic[strTrnID];
            }
            trnSplitMergeItem.AddNewItem(strStartStnName, strEndStnName);

            if (!trnSplitMergeItemsDic.ContainsKey(strTrnID))
            {
                trnSplitMergeItemsDic.Add(strTrnID, trnSplitMergeItem);
            }
        }

        public void RemoveAt(string strTrnID, int nID)
        {
            if (trnSplitMergeItemsDic.ContainsKey(strTrnID))
            {
                trnSplitMergeItemsDic[strTrnID].RemoveAt(nID);
            }
        }

        public void ModifyItem(string strTrnID, int nID, string strStartStnName, string strEndStnName)
        {
            if (trnSplitMergeItemsDic.ContainsKey(strTrnID))
            {
                trnSplitMergeItemsDic[strTrnID].ModifyItem(nID, 
                    strStartStnName, strEndStnName);
            }
        }

        /// <summary>
        /// Returns the live dictionary, not a copy; CopyAllItems and CopyAllItemsOnThisTrain read
        /// and modify instances through it, and any edit by a caller changes this instance.
        /// </summary>
        public Dictionary<string, TrainSplitMergeItem> GetTrnSplitMergeItemsDic()
        {
            return trnSplitMergeItemsDic;
        }

        /// <summary>
        /// -1 means the ID is unknown, which differs from 0 for a known train whose pairs were all
        /// removed.
        /// </summary>
        public int GetItemCount(string strTrnID)
        {
            int nItemCount = -1;
            if (trnSplitMergeItemsDic.ContainsKey(strTrnID))
            {
                nItemCount =
                    trnSplitMergeItemsDic[strTrnID].GetItemCount();
            }

            return nItemCount;
        }

        public string GetStartStnName(string strTrnID, int nID)
        {
            string strStartStnName = "";
            if (trnSplitMergeItemsDic.ContainsKey(strTrnID))
            {
                strStartStnName =
                    trnSplitMergeItemsDic[strTrnID].GetStartStnName(nID);
            }

            return strStartStnName;
        }

        public string GetEndStnName(string strTrnID, int nID)
        {
            string strEndStnName = "";
            if (trnSplitMergeItemsDic.ContainsKey(strTrnID))
            {
                strEndStnName =
                    trnSplitMergeItemsDic[strTrnID].GetEndStnName(nID);
            }

            return strEndStnName;
        }

        /// <summary>
        /// True only when the ID exists and has at least one pair.
        /// </summary>
        public bool FindSubCars(string strTrnID)
        {
            if (!trnSplitMergeItemsDic.ContainsKey(strTrnID) ||
                trnSplitMergeItemsDic[strTrnID].GetItemCount() < 1)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Finds the first occurrence of the culture's marker and returns -1 if there is none.
        /// Otherwise it parses the text that starts one character after the marker's position and
        /// subtracts one, so a parsed 2 gives 1. Text that does not parse also gives -1.
        /// </summary>
        public int GetCarsIDFromTrainID(string strTrnID)
        {
            string strKeyString = "";
            if (m_Culture.Name == "ja-JP")
            {
                strKeyString = FixedValues.SUBCARS_KEY_STRING_J;
            }
            else
            {
                strKeyString = FixedValues.SUBCARS_KEY_STRING;
            }

            int index = strTrnID.IndexOf( strKeyString );

            if (index == -1)
            {
                return -1;
            }

            String nCarsNum  = strTrnID.Substring( index + 1, strTrnID.Length - index - 1 );
            int newCarsID;
            if (Int32.TryParse(nCarsNum, out newCarsID))
            {
                return (newCarsID - 1);
            }

            return -1;
        }

        /// <summary>
        /// Returns everything before the first marker occurrence, or the whole ID when the marker
        /// is absent.
        /// </summary>
        public string GetPureTrainIDFromTrainID(string strTrnID)
        {
            string strKeyString = "";
            if (m_Culture.Name == "ja-JP")
            {
                strKeyString = FixedValues.SUBCARS_KEY_STRING_J;
            }
            else
            {
                strKeyString = FixedValues.SUBCARS_KEY_STRING;
            }

            int index = strTrnID.IndexOf(strKeyString);

            if (index == -1)
            {
                return strTrnID;
            }

            return strTrnID.Substring(0, index);
        }

        /// <summary>
        /// True if strName equals the start or end station of any pair for this train; a train with
        /// no pairs always gives false.
        /// </summary>
        public bool IsSplitMergeStation(TrainItem item, string strName)
        {
            if (!FindSubCars(item.ID))
            {
                return false;
            }

            bool bIsSplitMergeStation = false;

            //分割開始車種をリストから探す
            for (int i = 0; i < GetItemCount(item.ID); i++)
            {
                if (GetStartStnName(item.ID, i) == strName)
                {
                    bIsSplitMergeStation = true;
                    break;
                }
                if (GetEndStnName(item.ID, i) == strName)
                {
                    bIsSplitMergeStation = true;
                    break;
                }
            }

            return bIsSplitMergeStation;
        }

    }
}
