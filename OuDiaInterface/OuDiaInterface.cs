using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using DiagramInfo;
using System.Windows.Forms;
using System.Text;
using System.Xml;

// [Operation] : This program converts ".oud" file to DiagramInfoInterface data.
namespace OuDiaInterface
{
    /// <summary>
    /// This class converts ".oud" file to DiagramInfoInterface data.
    /// </summary>
    public class OuDiaInterface
    {
        /// <summary>
        /// Interface to access the data of the diagram.
        /// </summary>
        private DiagramInfoInterface dgInfoIntfc;
        /// <summary>
        /// Name of the line.
        /// </summary>
        private string m_strLineName;
        /// <summary>
        /// The list of the infomation of the stations.
        /// </summary>
        private List<StationElement> m_StationElementList;
        /// <summary>
        /// The name of the file type read from the ".oud" file.
        /// </summary>
        private string m_strLoadedFileType;
        /// <summary>
        /// The list of the station names read from the ".oud" file.
        /// </summary>
        private List<string> m_LoadedStationNameList;
        /// <summary>
        /// The currently read train type name.
        /// </summary>
        private string m_strCurLoadedTrainTypeName;
        /// <summary>
        /// The color of the train type, which is currently read.
        /// </summary>
        private Color m_CurLoadedTrainTypeColor;
        /// <summary>
        /// Whether the line of the train type, which is currently read, is dotted.
        /// </summary>
        private bool m_bCurIsDotTrainTypeLine;
        /// <summary>
        /// Whether the line of the train type, which is currently read, is thick.
        /// </summary>
        private bool m_bCurIsBoldTrainTypeLine;
        /// <summary>
        /// The name of the diagram, which is read from the ".oud" file.
        /// </summary>
        private string m_strLoadedDiagramName;
        /// <summary>
        /// The index of the train type of the train, which is currently read. This index is not the index in m_LoadedTrainTypeList, but the index of read data in the .oud file.
        /// </summary>
        private int m_nCurLoadedTrainTypeIndex;
        /// <summary>
        /// The train ID of the train, which is currently read.
        /// </summary>
        private string m_strCurLoadedTrainID;
        /// <summary>
        /// The train name of the train, which is currently read.
        /// </summary>
        private string m_strCurLoadedTrainName;
        /// <summary>
        /// The number after the name of the train, which is currently read.
        /// </summary>
        private int m_nCurLoadedTrainNameNum;
        /// <summary>
        /// The information of the all trains.
        /// </summary>
        private LoadedTrainInfo m_LoadedTrainInfo;
        /// <summary>
        /// The informaiton of the sub lines.
        /// </summary>
        private List<LoadedSubLineInfo> m_LoadedSubLineInfoList;
        /// <summary>
        /// Whether the line name is loading.
        /// </summary>
        private bool m_bLineNameLoading;
        /// <summary>
        /// Whether the stations are loading.
        /// </summary>
        private bool m_bStationNameLoading;
        /// <summary>
        /// Whether the train types are loading.
        /// </summary>
        private bool m_bTrainTypeLoading;
        /// <summary>
        /// Whether the diagram (train) name is loading.
        /// </summary>
        private bool m_bDiaLoading;
        /// <summary>
        /// Whether the down trains are loading.
        /// </summary>
        private bool m_bDownTrainLoading;
        /// <summary>
        /// Whether the up trains are loading.
        /// </summary>
        private bool m_bUpTrainLoading;
        /// <summary>
        /// Whether the trains are loaded.
        /// </summary>
        private bool m_bTrainLoaded;
        /// <summary>
        /// Whether the individual train informatin is loading.
        /// </summary>
        private bool m_bTrainLoading;

        // Keywords for .oud files
        /// <summary>
        /// Line break used in the ".oud" files.
        /// </summary>
        private const string CstrCrLf = "\r\n";
        /// <summary>
        /// Keyword for the string which indicates the type of file.
        /// </summary>
        private const string cstrFileTypeKey = "FileType=";
        /// <summary>
        /// Keyword for the string which indicates whether the file type is default or not.
        /// </summary>
        private const string cstrDefaultFileType = "OuDia.1.02";
        /// <summary>
        /// Keyword for the string which indicates the start of the group of the line information.
        /// </summary>
        private const string cstrRosenGroupStartKey = "Rosen.";
        /// <summary>
        /// Keyword for the string which indicates the line name.
        /// </summary>
        private const string cstrRosenmeiKey = "Rosenmei=";
        /// <summary>
        /// Keyword for the string which indicates the end of the group.
        /// </summary>
        private const string cstrGroupEndKey = ".";
        /// <summary>
        /// Keyword for the string which indicates the start of the group of the station information.
        /// </summary>
        private const string cstrEkiGroupStartKey = "Eki.";
        /// <summary>
        /// Keyword for the string which indicates the station name.
        /// </summary>
        private const string cstrEkimeiKey = "Ekimei=";
        /// <summary>
        /// Keyword for the string which indicates the station time type.
        /// </summary>
        private const string cstrEkijikokukeisikiKey = "Ekijikokukeisiki=";
        /// <summary>
        /// Keyword for the string which indicates the type of the start station of the line.
        /// </summary>
        private const string cstrStopType_Hatsu = "Jikokukeisiki_Hatsu";
        /// <summary>
        /// Keyword for the string which indicates the type of the stop where the train departs or arrives.
        /// </summary>
        private const string cstrStopType_HatsuChaku = "Jikokukeisiki_Hatsuchaku";
        /// <summary>
        /// Keyword for the string which indicates the type of the station where the train only depart. It does not appear in the .oud files.
        /// </summary>
        private const string cstrStopType_KudariChaku = "Jikokukeisiki_KudariChaku";
        /// <summary>
        /// Keyword for the string which indicates the type of the station where the train only arrives. It does not appear in the .oud files..
        /// </summary>
        private const string cstrStopType_NoboriChaku = "Jikokukeisiki_NoboriChaku";
        /// <summary>
        /// Keyword for the string which indicates the line information of the station. This keyword is not used in this program.
        /// </summary>
        private const string cstrEkikibo = "Ekikibo=";
        /// <summary>
        /// Keyword for the string which indicates the nomal station. This keyword does not appear in the .oud files.
        /// </summary>
        private const string cstrStationSizeType_Normal = "Ekikibo_Ippan";
        /// <summary>
        /// Keyword for the string which indicates the start of the group of the train type information.
        /// </summary>
        private const string cstrRessyashubetsuStartKey = "Ressyasyubetsu.";
        /// <summary>
        /// Keyword for the string which indicates the train type name.
        /// </summary>
        private const string cstrRessyaShubetsumeiKey = "Syubetsumei=";
        /// <summary>
        /// Keyword for the string which indicates the color of the string in the timetable.
        /// </summary>
        private const string cstrTimetableCharacterColorKey = "JikokuhyouMojiColor=";
        /// <summary>
        /// Keyword for the string which indicates the font of the timetable. This keyword does not appear in the .oud files.
        /// </summary>
        private const string cstrTimetableFontIndexStartKey = "JikokuhyouFontIndex=";
        /// <summary>
        /// Keyword for the string which indicates the color of the train line in the diagram
        /// </summary>
        private const string cstrDiagramLineColorKey = "DiagramSenColor=";
        /// <summary>
        /// Keyword for the string which indicates the line style in the diagram. This keyword does not appear in the .oud files.
        /// </summary>
        private const string cstrDiagramLineStyleKey = "DiagramSenStyle=";
        /// <summary>
        /// Keyword for the string which indicates the type of the solid line.
        /// </summary>
        private const string cstrLineStyle_Solid = "SenStyle_Jissen";
        /// <summary>
        /// Keyword for the string which indicates the type of the dotted line. This keyword does not appear in the .oud files.
        /// </summary>
        private const string cstrLineStyle_Dot = "SenStyle_Hasen";
        /// <summary>
        /// Keyword for the string which indicates whether the train line in the diagram is displayed as a thick line.
        /// </summary>
        private const string cstrDiagramLineIsBoldKey = "DiagramSenIsBold=";
        /// <summary>
        /// Keyword for the string which indicates the method of drawing station lines in the diagram. This keyword does not appear in the .oud files.
        /// </summary>
        private const string cstrStopMarkDrawTypeKey = "StopMarkDrawType=";
        /// <summary>
        /// Keyword for the string which indicates the method of drawing station lines is to drwa station lines only at the stations in the diagram.
        /// </summary>
        private const string cstrStopMarkDrawType_DrawOnStop = "EStopMarkDrawType_DrawOnStop";
        /// <summary>
        /// Keyword for the string which indicates the start of the group of the diagram (train) information.
        /// </summary>
        private const string cstrDiagramNameStartKey = "Dia.";
        /// <summary>
        /// Keyword for the string which indicates the diagram (train) name.
        /// </summary>
        private const string cstrDiagramNameKey = "DiaName=";
        /// <summary>
        /// Keyword for the string which indicates the start of the group of the informaiton of all down trains.
        /// </summary>
        private const string cstrDownTrainStartKey = "Kudari.";
        /// <summary>
        /// Keyword for the string which indicates the start of the group of the informaiton of all up trains.
        /// </summary>
        private const string cstrUpTrainStartKey = "Nobori.";
        /// <summary>
        /// Keyword for the string which indicates the start of the group of the each train information.
        /// </summary>
        private const string cstrTrainItemStartKey = "Ressya.";
        /// <summary>
        /// Keyword for the string which indicates the train direction. This keyword does not appear in the .oud files, but is appears as the keyword of the group of the all train information.
        /// </summary>
        private const string cstrTrainDirectionKey = "Houkou=";
        /// <summary>
        /// Keyword for the string which indicates the train type of the train.
        /// </summary>
        private const string cstrTrainTypeForTrainItemKey = "Syubetsu=";
        /// <summary>
        /// Keyword for the string which indicates the train ID of the train.
        /// </summary>
        private const string cstrTrainIDKey = "Ressyabangou=";
        /// <summary>
        /// Keyword for the string which indicates the name of the train.
        /// </summary>
        private const string cstrTrainNameKey = "Ressyamei=";
        /// <summary>
        /// Keyword for the string which indicates the number after the name of the train.
        /// </summary>
        private const string cstrTrainNameNumKey = "Gousuu=";
        /// <summary>
        /// Keyword for the string which indicates the time at each stations of the train.
        /// </summary>
        private const string cstrTrainTimeKey = "EkiJikoku=";
        /// <summary>
        /// Keyword for the string which indicates the start of the group of information of the selected cell option. This keyword does not appear in the .oud files.
        /// </summary>
        private const string cstrDispPropKey = "DispProp.";
        /// <summary>
        /// Keyword for the string which indicates the starting time of the diagram.
        /// </summary>
        private const string cstrKitenJikokuKeyName = "KitenJikoku=";
        /// <summary>
        /// Keyword for the string which indicates the default vertical distance in the diagram.
        /// </summary>
        private const string cstrDiagramDgrYZahyouKyoriDefaultKeyName = "DiagramDgrYZahyouKyoriDefault=";
        /// <summary>
        /// Keyword for the string which indicates the comment.
        /// </summary>
        private const string cstrCommentKeyName = "Comment=";


        /// <summary>
        /// Constructor. This method has no argument.
        /// </summary>
        public OuDiaInterface()
        {
            dgInfoIntfc = null;
            m_strLineName = "";
            m_StationElementList = new List<StationElement>();
            m_strLoadedFileType = "";
            m_LoadedStationNameList = new List<string>();
            m_strCurLoadedTrainTypeName = "";
            m_CurLoadedTrainTypeColor = Color.Black;
            m_bCurIsDotTrainTypeLine = false;
            m_bCurIsBoldTrainTypeLine = false;
            m_strLoadedDiagramName = "";
            m_nCurLoadedTrainTypeIndex = -1;
            m_strCurLoadedTrainID = "";
            m_strCurLoadedTrainName = "";
            m_nCurLoadedTrainNameNum = 0;
            m_LoadedTrainInfo = new LoadedTrainInfo();
            m_LoadedSubLineInfoList = new List<LoadedSubLineInfo>();
            m_bLineNameLoading = false;
            m_bStationNameLoading = false;
            m_bTrainTypeLoading = false;
            m_bDiaLoading = false;
            m_bDownTrainLoading = false;
            m_bUpTrainLoading = false;
            m_bTrainLoaded = false;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="dgInfoIntfc">Interface to access the data of the diagram.</param>
        public OuDiaInterface(DiagramInfoInterface dgInfoIntfc)
        {
            this.dgInfoIntfc = dgInfoIntfc;
            m_strLineName = "";
            m_StationElementList = new List<StationElement>();
            m_strLoadedFileType = "";
            m_LoadedStationNameList = new List<string>();
            m_strCurLoadedTrainTypeName = "";
            m_CurLoadedTrainTypeColor = Color.Black;
            m_bCurIsDotTrainTypeLine = false;
            m_bCurIsBoldTrainTypeLine = false;
            m_strLoadedDiagramName = "";
            m_nCurLoadedTrainTypeIndex = -1;
            m_strCurLoadedTrainID = "";
            m_strCurLoadedTrainName = "";
            m_nCurLoadedTrainNameNum = 0;
            m_LoadedTrainInfo = new LoadedTrainInfo();
            m_LoadedSubLineInfoList = new List<LoadedSubLineInfo>();
            m_bLineNameLoading = false;
            m_bStationNameLoading = false;
            m_bTrainTypeLoading = false;
            m_bDiaLoading = false;
            m_bDownTrainLoading = false;
            m_bUpTrainLoading = false;
            m_bTrainLoaded = false;
        }

        /// <summary>
        /// Initializes the values in the need to save data.
        /// </summary>
        /// <param name="bSaving">Whether the program is starting saving process.</param>
        private void ClearInfo(bool bSaving)
        {
            if (!bSaving)
            {
                // Delete all informaiton in the diagram data.
                dgInfoIntfc.ClearAllInfo();
                // Delete all informaiton in the diagram setting data.
                dgInfoIntfc.dgSetting.ClearTrainTypeSettings();
            }

            m_strLineName = "";
            m_StationElementList.Clear();
            m_strLoadedFileType = "";
            m_LoadedStationNameList.Clear();
            m_strCurLoadedTrainTypeName = "";
            m_CurLoadedTrainTypeColor = Color.Black;
            m_bCurIsDotTrainTypeLine = false;
            m_bCurIsBoldTrainTypeLine = false;
            m_strLoadedDiagramName = "";
            m_nCurLoadedTrainTypeIndex = -1;
            m_strCurLoadedTrainID = "";
            m_strCurLoadedTrainName = "";
            m_nCurLoadedTrainNameNum = 0;
            m_LoadedTrainInfo.ClearAll();
            m_LoadedSubLineInfoList.Clear();
            m_bLineNameLoading = false;
            m_bStationNameLoading = false;
            m_bTrainTypeLoading = false;
            m_bDiaLoading = false;
            m_bDownTrainLoading = false;
            m_bUpTrainLoading = false;
            m_bTrainLoaded = false;
        }

        /// <summary>
        /// Converts the data to save to ".oud" data.
        /// </summary>
        /// <param name="strNewFileName">The name of file to save.</param>
        /// <param name="strXMLFileName">The name of the ".xml" file according to which ".oud" file is created.</param>
        private void CreateOuDiaData(string strNewFileName, string strXMLFileName)
        {
            try
            {
                GetLineName(strXMLFileName);
                CreateStationElementList();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception Occured at OuDiaInterface.CreateOuDiaData" + " : " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                throw;
            }
        }

        /// <summary>
        /// Copies the name of the line from the name of the file.
        /// </summary>
        /// <param name="strXMLFileName">The name of the ".xml" file according to which ".oud" file is created.</param>
        private void GetLineName(string strXMLFileName)
        {
            m_strLineName = Path.GetFileNameWithoutExtension(strXMLFileName);
        }

        /// <summary>
        /// Creates the station name list of the diagram from the data of the each lines.
        /// </summary>
        /// <remarks>
        /// This station name list will be used for the data of the train timetables.
        /// </remarks>
        private void CreateStationElementList()
        {
            try
            {
                if (dgInfoIntfc == null)
                    return;

                LineInfo mainLineInfo = dgInfoIntfc.GetLineInfo(0);
                if (mainLineInfo == null)
                    return;

                // Get list of station information from each line.
                for (int i = 0; i < dgInfoIntfc.GetLineCount(); i++)
                {
                    LineInfo lineInfo = dgInfoIntfc.GetLineInfo(i);
                    if (lineInfo == null)
                        continue;

                    // Create station name list from the data of this line's station infromation.
                    CreateStationElementListForThisLineInfo(lineInfo, i, mainLineInfo);
                }

                // Change the type of the stations, which is the departure or arrival stations of the lines, to "departure and arrival".
                int nStationCount = m_StationElementList.Count;
                for (int i = 1; i < dgInfoIntfc.GetLineCount(); i++)
                {
                    LineInfo subLineInfo = dgInfoIntfc.GetLineInfo(i);
                    if (subLineInfo == null)
                        continue;

                    for (int j = 0; j < nStationCount; j++)
                    {
                        StationElement stationElement = m_StationElementList[j];
                        if (stationElement.Name == subLineInfo.StartStnName || stationElement.Name == subLineInfo.EndStnName)
                        {
                            stationElement.StpTyp = StopType.HatsuChaku;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception Occured at OuDiaInterface.CreateStationElementList" + " : " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                throw;
            }
        }

        /// <summary>
        /// Creates the station name list of the diagram from the data of this line.
        /// </summary>
        /// <param name="lineInfo">The data of the line.</param>
        /// <param name="nLineID">ID of this line.</param>
        /// <param name="mainLineInfo">The data of the main line.</param>
        /// <remarks>
        /// This station name list will be used for the data of the train timetables.
        /// </remarks>
        private void CreateStationElementListForThisLineInfo(LineInfo lineInfo, int nLineID, LineInfo mainLineInfo)
        {
            try
            {
                if (lineInfo == null)
                    return;

                // Get the data of the station list of this line.
                StationInfo stationInfo = lineInfo.GetStationInfo();
                if (stationInfo == null)
                    return;

                // Branch into each processes according to the type of the line.
                if (lineInfo.IsMainLine)
                {
                    for (int i = 0; i < stationInfo.GetStationCount(); i++)
                    {
                        StationItem stationItem = stationInfo.GetStation(i);
                        if (stationItem != null)
                            AddThisStationInfo(stationItem, 0, false, false, 0, 0);     // The main line's ID is always 0. 
                    }
                }
                else if (lineInfo.StartStnName != "" && lineInfo.EndStnName == "")
                {
                    AddSubLineStationsAsBranchingSubLine(lineInfo, lineInfo.StartStnName, nLineID, mainLineInfo);
                }
                else if (lineInfo.StartStnName == "" && lineInfo.EndStnName != "")
                {
                    AddSubLineStationsAsMergingSubLine(lineInfo, lineInfo.EndStnName, nLineID, mainLineInfo);
                }
                else
                {
                    AddSubLineStationsAsMiddleSubLine(lineInfo, lineInfo.StartStnName, lineInfo.EndStnName, nLineID, mainLineInfo);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception Occured at OuDiaInterface.CreateStationElementListForThisLineInfo" + " : " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                throw;
            }
        }

        /// <summary>
        /// Gets the type of the stop from the infomation of the station.
        /// </summary>
        /// <param name="station">The information of the station.</param>
        /// <returns>The type of the stop.</returns>
        private StopType GetStopTypeFromStationItem(StationItem station)
        {
            StopType stpTyp = StopType.HatsuChaku;
            if (station.Arrival == false && station.Departure == true)
            {
                stpTyp = StopType.Hatsu;
            }

            return stpTyp;
        }

        /// <summary>
        /// Adds a station name to the station name list.
        /// </summary>
        /// <param name="station">The information of the station.</param>
        /// <param name="nIncludedLineID">ID number of the line to include this station.</param>
        /// <param name="bIsBranching">Whether the line will diverge.</param>
        /// <param name="bIsMerging">Whether the other line will merge into this line.</param>
        /// <param name="nBrancingLineID">ID number of the line to diverge.</param>
        /// <param name="nMergingLineID">ID number of the line to merge into.</param>
        private void AddThisStationInfo(StationItem station, int nIncludedLineID, bool bIsBranching, bool bIsMerging, int nBrancingLineID, int nMergingLineID)
        {
            try
            {
                if (station == null)
                    return;

                StopType stpTyp = GetStopTypeFromStationItem(station);

                StationElement stationElement = new StationElement(station.Name, stpTyp, nIncludedLineID, bIsBranching, bIsMerging, nBrancingLineID, nMergingLineID);
                m_StationElementList.Add(stationElement);

            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception Occured at OuDiaInterface.AddThisStationInfo" + " : " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                throw;
            }
        }

        /// <summary>
        /// Adds the station names of the line which only splits from the main line.
        /// </summary>
        /// <param name="lineInfo">The data of the line.</param>
        /// <param name="strStartStationName">The name of the start station of the line.</param>
        /// <param name="nIncludedLineID">ID of this line</param>
        /// <param name="mainLineInfo">The data of the main line.</param>
        private void AddSubLineStationsAsBranchingSubLine(LineInfo lineInfo, string strStartStationName, int nIncludedLineID, LineInfo mainLineInfo)
        {
            try
            {
                if (lineInfo == null)
                    return;

                // Search for the position of the start station of this line in the station name list already registered in this program.
                int nStartStationIndex = -1;
                for (int i = 0; i < m_StationElementList.Count; i++)
                {
                    StationElement stationElement = m_StationElementList[i];
                    if (stationElement.Name == strStartStationName)
                    {
                        nStartStationIndex = i;
                        break;
                    }
                }

                // If the station is not found, terminate this process.
                if (nStartStationIndex == -1)
                    return; // Cannot find this station in the list yet.

                // Register the start station as the diverging station.
                m_StationElementList[nStartStationIndex].IsBranching = true;
                m_StationElementList[nStartStationIndex].BranchingLineID = nIncludedLineID;

                // Get the station informaion from the main line.
                StationItem startStationInMainLine = mainLineInfo.GetStationInfo().GetStationFromName(strStartStationName);
                if (startStationInMainLine == null)
                    return;

                // Create startion information in order to add it to station list.
                StationItem newStartStation = new StationItem(startStationInMainLine);
                newStartStation.Departure = true;
                newStartStation.Arrival = true;

                // Add the start station of the line to the list
                AddThisStationInfoBeforeThisLocation(nStartStationIndex, newStartStation, nIncludedLineID, true, false, nIncludedLineID, -1);

                // Get the station informaion from the line.
                StationInfo newStationInfo = lineInfo.GetStationInfo();
                for (int i = 0; i < newStationInfo.GetStationCount(); i++)
                {
                    // Get the information of each station.
                    StationItem stationItem = newStationInfo.GetStation(i);

                    // Add the station to the station list.
                    AddThisStationInfoBeforeThisLocation(nStartStationIndex + 1 + i, stationItem, nIncludedLineID, false, false, -1, -1);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception Occured at OuDiaInterface.AddSubLineStationsAsBranchingSubLine" + " : " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                throw;
            }
        }

        /// <summary>
        /// Adds the station names of the line which only merges into the main line.
        /// </summary>
        /// <param name="lineInfo">The data of the line.</param>
        /// <param name="strEndStationName">The name of the end station of the line.</param>
        /// <param name="nIncludedLineID">ID of this line.</param>
        /// <param name="mainLineInfo">The data of the main line.</param>
        private void AddSubLineStationsAsMergingSubLine(LineInfo lineInfo, string strEndStationName, int nIncludedLineID, LineInfo mainLineInfo)
        {
            try
            {
                if (lineInfo == null)
                    return;

                // Search for the position of the end station of this line in the station name list already registered in this program.
                int nEndStationIndex = -1;
                for (int i = 0; i < m_StationElementList.Count; i++)
                {
                    StationElement stationElement = m_StationElementList[i];
                    if (stationElement.Name == strEndStationName)
                    {
                        nEndStationIndex = i;
                        break;
                    }
                }

                // If the station is not found, terminate this process.
                if (nEndStationIndex == -1)
                    return; // Cannot find this station in the list yet.

                // Register the end station as the merging station.
                m_StationElementList[nEndStationIndex].IsMerging = true;
                m_StationElementList[nEndStationIndex].MergingLineID = nIncludedLineID;

                // Get the station informaion from the line.
                StationInfo newStationInfo = lineInfo.GetStationInfo();
                for (int i = 0; i < newStationInfo.GetStationCount(); i++)
                {
                    // Get the information of each station.
                    StationItem stationItem = newStationInfo.GetStation(i);

                    // Add the station to the station list.
                    AddThisStationInfoBeforeThisLocation(nEndStationIndex + i + 1, stationItem, nIncludedLineID, false, false, -1, -1);
                }

                // Get the station informaion from the main line.
                StationItem endStationInMainLine = mainLineInfo.GetStationInfo().GetStationFromName(strEndStationName);
                if (endStationInMainLine == null)
                    return;

                // Create startion information in order to add it to station list.
                StationItem newEndStation = new StationItem(endStationInMainLine);
                newEndStation.Departure = true;
                newEndStation.Arrival = true;

                // Add the end station of the line to the list
                AddThisStationInfoBeforeThisLocation(nEndStationIndex + newStationInfo.GetStationCount() + 1, newEndStation, nIncludedLineID, false, true, -1, nIncludedLineID);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception Occured at OuDiaInterface.AddSubLineStationsAsMergingSubLine" + " : " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                throw;
            }
        }

        /// <summary>
        /// Adds the station names of the sub line or the branching and merging line.
        /// </summary>
        /// <param name="lineInfo">The data of the line.</param>
        /// <param name="strStartStationName">The name of the start station of the line.</param>
        /// <param name="strEndStationName">The name of the end station of the line.</param>
        /// <param name="nIncludedLineID">ID of this line.</param>
        /// <param name="mainLineInfo">The data of the main line.</param>
        private void AddSubLineStationsAsMiddleSubLine(LineInfo lineInfo, string strStartStationName, string strEndStationName, int nIncludedLineID, LineInfo mainLineInfo)
        {
            try
            {
                if (lineInfo == null || mainLineInfo == null)
                    return;

                // Search for the position of the start and the end station of this line in the station name list already registered in this program.
                int nStartStationIndex = -1;
                int nEndStationIndex = -1;
                for (int i = 0; i < m_StationElementList.Count; i++)
                {
                    StationElement stationElement = m_StationElementList[i];
                    if (stationElement.Name == strStartStationName)
                        nStartStationIndex = i;
                    if (stationElement.Name == strEndStationName)
                        nEndStationIndex = i;

                    if (nStartStationIndex != -1 && nEndStationIndex != -1)
                        break;
                }

                // If either of the start or end station is not found, terminate this process.
                if (nStartStationIndex == -1 || nEndStationIndex == -1)
                    return; // Cannot find this station in the list yet.

                // Register the start station as the diverging station.
                m_StationElementList[nStartStationIndex].IsBranching = true;
                m_StationElementList[nStartStationIndex].BranchingLineID = nIncludedLineID;

                // Register the end station as the merging station.
                m_StationElementList[nEndStationIndex].IsMerging = true;
                m_StationElementList[nEndStationIndex].MergingLineID = nIncludedLineID;


                // Get the station informaion from the main line.
                StationItem startStationInMainLine = mainLineInfo.GetStationInfo().GetStationFromName(strStartStationName);
                if (startStationInMainLine == null)
                    return;

                // Create startion information in order to add it to station list.
                StationItem newStartStation = new StationItem(startStationInMainLine);
                newStartStation.Departure = true;
                newStartStation.Arrival = true;

                // Add the start station of the line to the list
                AddThisStationInfoBeforeThisLocation(nStartStationIndex, newStartStation, nIncludedLineID, true, false, nIncludedLineID, -1);

                // Get the station informaion from the line.
                StationInfo newStationInfo = lineInfo.GetStationInfo();
                for (int i = 0; i < newStationInfo.GetStationCount(); i++)
                {
                    // Get the information of each station.
                    StationItem stationItem = newStationInfo.GetStation(i);

                    // Add the station to the station list.
                    AddThisStationInfoBeforeThisLocation(nStartStationIndex + 1 + i, stationItem, nIncludedLineID, false, false, -1, -1);
                }

                // Get the station informaion from the main line.
                StationItem endStationInMainLine = mainLineInfo.GetStationInfo().GetStationFromName(strEndStationName);
                if (endStationInMainLine == null)
                    return;

                // Create startion information in order to add it to station list.
                StationItem newEndStation = new StationItem(endStationInMainLine);
                newEndStation.Departure = true;
                newEndStation.Arrival = true;

                // Add the end station of the line to the list
                AddThisStationInfoBeforeThisLocation(nStartStationIndex + newStationInfo.GetStationCount() + 1, newEndStation, nIncludedLineID, false, true, -1, nIncludedLineID);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception Occured at OuDiaInterface.AddSubLineStationsAsMiddleSubLine" + " : " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                throw;
            }
        }

        /// <summary>
        /// Adds a station name to the specified position in the station name list.
        /// </summary>
        /// <param name="nIndex">The index of the position where the station information is to be added</param>
        /// <param name="station">The information of the station.</param>
        /// <param name="nIncludedLineID">ID number of the line to include this station.</param>
        /// <param name="bIsBranching">Whether the line will diverge.</param>
        /// <param name="bIsMerging">Whether the other line will merge into this line.</param>
        /// <param name="nBranchingLineID">ID number of the line to diverge.</param>
        /// <param name="nMergingLineID">ID number of the line to merge into.</param>
        private void AddThisStationInfoBeforeThisLocation(int nIndex, StationItem station, int nIncludedLineID, bool bIsBranching, bool bIsMerging, int nBranchingLineID, int nMergingLineID)
        {
            try
            {
                if (station == null || nIndex < 0 || nIndex > m_StationElementList.Count)
                    return;

                StopType stpTyp = GetStopTypeFromStationItem(station);

                StationElement stationElement = new StationElement(station.Name, stpTyp, nIncludedLineID, bIsBranching, bIsMerging, nBranchingLineID, nMergingLineID);
                m_StationElementList.Insert(nIndex, stationElement);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception Occured at OuDiaInterface.AddThisStationInfoBeforeThisLocation" + " : " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                throw;
            }
        }

        /// <summary>
        /// Gets the string which is used in the ".oud" file to exprss the start or the end station of each train. 
        /// </summary>
        /// <returns> The string of the train informatin.</returns>
        private string GetSavingString()
        {
            try
            {
                string strSaving = cstrFileTypeKey + cstrDefaultFileType + CstrCrLf;
                strSaving = AddLineNameString(strSaving);
                strSaving = AddStationInfoString(strSaving);
                strSaving = AddTrainTypeString(strSaving);
                strSaving = AddDiagramNameString(strSaving);

                // Down train descriptions
                strSaving = AddTrainString(true, strSaving);

                // Up train descriptions
                strSaving = AddTrainString(false, strSaving);

                strSaving += cstrGroupEndKey + CstrCrLf;

                strSaving = AddDiagramDisplaySettingString(strSaving);
                strSaving = AddDisplayProperties(strSaving);

                return strSaving;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception Occured at OuDiaInterface.GetSavingString" + " : " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                throw;
            }
        }

        /// <summary>
        /// Gets the string expressing the name of the line.
        /// </summary>
        /// <param name="strSaving">The string of the saving data.</param>
        /// <returns>The string to express the name of the line.</returns>
        private string AddLineNameString(string strSaving)
        {
            return strSaving + cstrRosenGroupStartKey + CstrCrLf
                                + cstrRosenmeiKey + m_strLineName + CstrCrLf;
        }

        /// <summary>
        /// Gets the string expressing the informaion of the stations of the line.
        /// </summary>
        /// <param name="strSaving">The string of the saving data.</param>
        /// <returns>The string to express the informaion of the stations.</returns>
        private string AddStationInfoString(string strSaving)
        {
            string str = strSaving;
            for (int i = 0; i < m_StationElementList.Count; i++)
            {
                StationElement stationElement = m_StationElementList[i];
                string strElement = GetThisStationInfoString(stationElement);
                if (strElement != "")
                    str += strElement;
            }
            return str;
        }

        /// <summary>
        /// Gets the string expressing the informaion of the each station of the line.
        /// </summary>
        /// <param name="stationElement">The information of a station to be element.</param>
        /// <returns>The string to express the informaion of the station.</returns>
        private string GetThisStationInfoString(StationElement stationElement)
        {
            if (stationElement == null)
                return "";

            string strInfo = cstrEkiGroupStartKey + CstrCrLf;
            strInfo += cstrEkimeiKey + stationElement.Name + CstrCrLf;
            strInfo += cstrEkijikokukeisikiKey + GetStationTimeTypeString(stationElement.StpTyp) + CstrCrLf;
            strInfo += cstrEkikibo + cstrStationSizeType_Normal + CstrCrLf;
            strInfo += cstrGroupEndKey + CstrCrLf;

            return strInfo;
        }

        /// <summary>
        /// Gets a string expressing the type of the station information.
        /// </summary>
        /// <param name="stpTyp">The type of the diagram stop.</param>
        /// <returns>The string expressing the type of the station information.</returns>
        private string GetStationTimeTypeString(StopType stpTyp)
        {
            string strTimeKeyWord = "";

            switch (stpTyp)
            {
                case StopType.Hatsu:
                    strTimeKeyWord = cstrStopType_Hatsu;
                    break;
                case StopType.HatsuChaku:
                    strTimeKeyWord = cstrStopType_HatsuChaku;
                    break;
                default:
                    break;
            }

            return strTimeKeyWord;
        }

        /// <summary>
        /// Gets the string expressing the information of train types.
        /// </summary>
        /// <param name="strSaving">The string of the saving data.</param>
        /// <returns>The string to express the informaion of train types.</returns>
        private string AddTrainTypeString(string strSaving)
        {
            if (dgInfoIntfc == null)
                return strSaving;

            string str = strSaving;
            List<TrainTypeSetting> trainTypes = dgInfoIntfc.dgSetting.GetTrainTypeSettings();
            for (int i = 0; i < trainTypes.Count; i++)
            {
                TrainTypeSetting trainType = trainTypes[i];
                string strElement = GetThisTrainTypeInfoString(trainType);
                if (strElement != "")
                    str += strElement;
            }
            return str;
        }

        /// <summary>
        /// Gets the string expressing the informaion of each train types.
        /// </summary>
        /// <param name="trnTypStg">The informaion of the train type setting.</param>
        /// <returns>The string to express the informaion of each train type.</returns>
        private string GetThisTrainTypeInfoString(TrainTypeSetting trnTypStg)
        {
            if (trnTypStg == null)
                return "";

            string strInfo = cstrRessyashubetsuStartKey + CstrCrLf;
            strInfo += cstrRessyaShubetsumeiKey + trnTypStg.Type + CstrCrLf;
            strInfo += cstrTimetableCharacterColorKey + GetColorStringForDataSave(Color.Black) + CstrCrLf;
            strInfo += cstrTimetableFontIndexStartKey + "0" + CstrCrLf;    // The number express the best sized font
            strInfo += cstrDiagramLineColorKey + GetColorStringForDataSave(trnTypStg.DrwColor) + CstrCrLf;
            strInfo += cstrDiagramLineStyleKey + GetLineStyleStringForDataSave(trnTypStg.LnType) + CstrCrLf;
            string strIsBold = GetLineIsBoldStringForDataSave(trnTypStg.LnType);
            if (strIsBold != "")
                strInfo += cstrDiagramLineIsBoldKey + GetLineIsBoldStringForDataSave(trnTypStg.LnType) + CstrCrLf;

            strInfo += cstrStopMarkDrawTypeKey + cstrStopMarkDrawType_DrawOnStop + CstrCrLf;
            strInfo += cstrGroupEndKey + CstrCrLf;

            return strInfo;
        }

        /// <summary>
        /// Gets the string expressing a color for data save.
        /// </summary>
        /// <param name="color">Color to express.</param>
        /// <returns>The string to express the color.</returns>
        private string GetColorStringForDataSave(Color color)
        {
            return ("" + color.A.ToString("x2") + color.B.ToString("x2") + color.G.ToString("x2") + color.R.ToString("x2")).ToUpper();
        }

        /// <summary>
        /// Gets the string of the line type of the train line, which will be written when saving the data.
        /// </summary>
        /// <param name="lnType">The type of the line.</param>
        /// <returns>The string of the line type.</returns>
        private string GetLineStyleStringForDataSave(DiagramEnums.LineType lnType)
        {
            string strLineStyle = "";
            switch (lnType)
            {
                case DiagramEnums.LineType.NoLine:
                case DiagramEnums.LineType.NarrowSolid:
                case DiagramEnums.LineType.ThickSolid:
                    strLineStyle = cstrLineStyle_Solid;
                    break;
                case DiagramEnums.LineType.NarrowDot:
                case DiagramEnums.LineType.ThickDot:
                    strLineStyle = cstrLineStyle_Dot;
                    break;
                default:
                    break;
            }

            return strLineStyle;
        }

        /// <summary>
        /// Gets the string of whether the line type of the train line is thick, which will be written when saving the data.
        /// </summary>
        /// <param name="lnType">The type of the line.</param>
        /// <returns>The string of whether the line is thick.</returns>
        private string GetLineIsBoldStringForDataSave(DiagramEnums.LineType lnType)
        {
            string strLineIsBold = "";
            switch (lnType)
            {
                case DiagramEnums.LineType.ThickSolid:
                case DiagramEnums.LineType.ThickDot:
                    strLineIsBold = "1";
                    break;
                case DiagramEnums.LineType.NarrowSolid:
                case DiagramEnums.LineType.NarrowDot:
                default:
                    break;
            }

            return strLineIsBold;
        }

        /// <summary>
        /// Gets the string expressing the name of the diagram.
        /// </summary>
        /// <param name="strSaving">The string of the saving data.</param>
        /// <returns>The string to express the name of the diagram.</returns>
        private string AddDiagramNameString(string strSaving)
        {
            if (dgInfoIntfc == null)
                return strSaving;

            return strSaving + cstrDiagramNameStartKey + CstrCrLf
                                + cstrDiagramNameKey + "平日" + CstrCrLf;
        }

        /// <summary>
        /// Gets the string expressing the train informaion.
        /// </summary>
        /// <param name="bIsDown">Whether the informaion is on the train with the down direction.</param>
        /// <param name="strSaving">The string of the saving data.</param>
        /// <returns>The string to express the train informaiton.</returns>
        private string AddTrainString(bool bIsDown, string strSaving)
        {
            try
            {
                if (dgInfoIntfc == null)
                    return strSaving;

                string strTrainString = strSaving;

                if (bIsDown)
                    strTrainString += cstrDownTrainStartKey + CstrCrLf;
                else
                    strTrainString += cstrUpTrainStartKey + CstrCrLf;

                TrainInfo trainInfo = dgInfoIntfc.GetTrainInfo();
                for (int i = 0; i < trainInfo.GetTrainCount(bIsDown); i++)
                {
                    TrainItem trnItem = trainInfo.GetTrain(bIsDown, i);
                    if (trnItem == null)
                        continue;

                    List<int> viaLineIndexList = GetViaLineIndexList(trnItem);
                    string strTitle = GetThisTrainItemString(trnItem, viaLineIndexList);
                    if (strTitle != "")
                        strTrainString += strTitle;
                }

                strTrainString += cstrGroupEndKey + CstrCrLf;

                return strTrainString;

            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception Occured at OuDiaInterface.AddTrainString" + " : " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                throw;
            }
        }

        /// <summary>
        /// Gets the ID list of lines where the specified trian passes through.
        /// </summary>
        /// <param name="trnItem">The information of the specified train .</param>
        /// <returns>The ID list of lines where the specified trian passes through.</returns>
        private List<int> GetViaLineIndexList(TrainItem trnItem)
        {
            try
            {

                List<int> viaLineIndexList = new List<int>();
                for (int i = 0; i < m_StationElementList.Count; i++)
                {
                    StationElement stnElement = m_StationElementList[i];
                    if (trnItem.FindThisTimeTableItem(stnElement.Name) == true)
                    {
                        if (stnElement.IsBranching == false && stnElement.IsMerging == false)
                        {
                            viaLineIndexList.Add(stnElement.IncludedLineID);
                        }
                        else
                        {
                            // Line ID number 0 always expresses the main line.
                            viaLineIndexList.Add(0);
                        }
                    }
                }
                return viaLineIndexList;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception Occured at OuDiaInterface.GetViaLineIndexList" + " : " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                throw;
            }
        }

        /// <summary>
        /// Gets the string of infomation of the specified train.
        /// </summary>
        /// <param name="trnItem">The information of the specified train .</param>
        /// <param name="viaLineIndexList">The ID list of lines where the specified trian passes through.</param>
        private string GetThisTrainItemString(TrainItem trnItem, List<int> viaLineIndexList)
        {
            try
            {
                string strInfo = "";
                strInfo = cstrTrainItemStartKey + CstrCrLf;
                strInfo += cstrTrainDirectionKey + (trnItem.IsDown ? "Kudari" : "Nobori") + CstrCrLf;
                strInfo += cstrTrainTypeForTrainItemKey + trnItem.Type.ToString() + CstrCrLf;
                strInfo += cstrTrainIDKey + trnItem.ID + CstrCrLf;
                if (trnItem.Name != "")
                    strInfo += cstrTrainNameKey + trnItem.Name + CstrCrLf;
                if (trnItem.NameNum != 0)
                    strInfo += cstrTrainNameNumKey + trnItem.NameNum.ToString() + CstrCrLf;
                strInfo += cstrTrainTimeKey + GetTimeStringForThisTrain(trnItem, viaLineIndexList) + CstrCrLf;
                strInfo += cstrGroupEndKey + CstrCrLf;
                return strInfo;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception Occured at OuDiaInterface.GetThisTrainItemString" + " : " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                throw;
            }
        }

        /// <summary>
        /// Gets the time info string of the specified train.
        /// </summary>
        /// <param name="trnItem">The information of the specified train .</param>
        /// <param name="viaLineIndexList">The ID list of lines where the specified trian passes through.</param>
        /// <returns>The time info string.</returns>
        private string GetTimeStringForThisTrain(TrainItem trnItem, List<int> viaLineIndexList)
        {
            try
            {
                if (trnItem == null)
                    return "";

                // Trim of unnecessary parts at the both ends of this train.
                string strThisTrnTime = "";
                StartStopStationsInfo startStopInfo = trnItem.GetStartStopStationsInfo();

                bool bStartStationIsDetected = false;

                // Prepeare the list of the station order so that the order of the station to be checked will always be in the order from the start station to the end station.
                List<int> stationIndexList = new List<int>();
                if (trnItem.IsDown)
                {
                    for (int i = 0; i < m_StationElementList.Count; i++)
                    {
                        stationIndexList.Add(i);
                    }
                }
                else // Up train
                {
                    for (int i = m_StationElementList.Count - 1; i >= 0; i--)
                    {
                        stationIndexList.Add(i);
                    }
                }

                // Create the train infomation sequentially.
                for (int i = 0; i < stationIndexList.Count; i++)
                {
                    // Get the data of the previous and next stations.
                    StationElement stnElement = m_StationElementList[stationIndexList[i]];
                    StationElement nextStnElement = null;
                    if (trnItem.IsDown == true && i < stationIndexList.Count - 1)
                        nextStnElement = m_StationElementList[stationIndexList[i + 1]];
                    else if (trnItem.IsDown == false && i > 0)
                        nextStnElement = m_StationElementList[stationIndexList[i - 1]];

                    // Detect the start station.
                    if (bStartStationIsDetected == false)
                    {
                        if (trnItem.IsDown == true && stnElement.Name == startStopInfo.StartStnName)
                            bStartStationIsDetected = true;
                        else if (trnItem.IsDown == false && stnElement.Name == startStopInfo.EndStnName)
                            bStartStationIsDetected = true;
                    }

                    // Add the empty data if the station is not searchedd yet.
                    string strInfo = "";
                    if (bStartStationIsDetected == true)
                    {
                        // Judge whether to output the time informaiton for this station.
                        bool bDoOutputArrivalTime = false;
                        bool bDoOutputDepartureTime = false;
                        GetTimeOutputFlags(trnItem.IsDown, stnElement, nextStnElement,
                            viaLineIndexList, startStopInfo.StartStnName, startStopInfo.EndStnName,
                            ref bDoOutputArrivalTime, ref bDoOutputDepartureTime);

                        if (bDoOutputArrivalTime || bDoOutputDepartureTime)
                        {
                            if (trnItem.FindThisTimeTableItem(stnElement.Name) == true)
                            {
                                bool bIsNormalStop = trnItem.IsNormalStop(stnElement.Name);
                                DateTime departureTime = trnItem.GetTime(true, stnElement.Name);
                                DateTime arrivalTime = trnItem.GetTime(false, stnElement.Name);
                                if (bIsNormalStop)
                                    strInfo = "1;";
                                else
                                    strInfo = "2;";

                                if (departureTime != new DateTime(1, 1, 1, 0, 0, 0))
                                {
                                    // Output the time seperated by a slash symbol.
                                    // Return no information for a arrival or a departure time.
                                    if (bDoOutputArrivalTime)
                                        strInfo += arrivalTime.ToString("Hmm");
                                    strInfo += "/";

                                    if (bDoOutputDepartureTime)
                                        strInfo += departureTime.ToString("Hmm");
                                }
                            }
                        }

                        // Add the flag if there is no time info.
                        if (strInfo == "")
                            strInfo = "3;";
                    }

                    // Connect the remaining parts of this train.
                    if (i == 0)
                        strThisTrnTime = strInfo;
                    else
                        strThisTrnTime += "," + strInfo;

                    // Stop the loop, when the station becomes the end station.
                    if (bStartStationIsDetected && (trnItem.IsDown == true && stnElement.Name == startStopInfo.EndStnName
                        || trnItem.IsDown == false && stnElement.Name == startStopInfo.StartStnName))
                        break;
                }

                return strThisTrnTime;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception Occured at OuDiaInterface.GetTimeStringForThisTrain" + " : " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                throw;
            }
        }

        /// <summary>
        /// Gets whether the time info of each station of the specified train is to be outputted.
        /// </summary>
        /// <param name="bIsDown">Whether the train is a down train.</param>
        /// <param name="stnElement">The information of the current station,</param>
        /// <param name="nextStnElement">The information of the next station,</param>
        /// <param name="viaLineIndexList">The ID list of lines where the specified trian passes through.</param>
        /// <param name="strStartStnName">The name of the start station of the specified train.</param>
        /// <param name="strEndStnName">The name of the end station of the specified train.</param>
        /// <param name="bDoOutputArrivalTime">Whether the arrival time is to be outputted.</param>
        /// <param name="bDoOutputDepartureTime">Whether the depature time is to be outputted.</param>
        private void GetTimeOutputFlags(bool bIsDown, StationElement stnElement, StationElement nextStnElement,
                                                List<int> viaLineIndexList, string strStartStnName, string strEndStnName,
                                                ref bool bDoOutputArrivalTime, ref bool bDoOutputDepartureTime)
        {
            if (stnElement == null)
                return;

            LineInfo fstBranchLineInfo = dgInfoIntfc.GetLineInfo(stnElement.IncludedLineID);
            if (fstBranchLineInfo == null)
                return;

            LineInfo mainLineInfo = dgInfoIntfc.GetLineInfo(0);
            if (mainLineInfo == null)
                return;

            if (stnElement.IsBranching == false && stnElement.IsMerging == false)
            {
                // Judge whether the train passes this station for the check of branching or merging.
                bool bDoesPassThisStation = viaLineIndexList.Contains(stnElement.IncludedLineID);
                bDoOutputArrivalTime = bDoesPassThisStation;
                bDoOutputDepartureTime = bDoesPassThisStation;
            }
            else if (stnElement.IsBranching == true)
            {
                if (stnElement.IncludedLineID == 0)
                {
                    if (bIsDown == true)
                    {
                        bDoOutputArrivalTime = false;
                        bDoOutputDepartureTime = !viaLineIndexList.Contains(stnElement.BranchingLineID);
                    }
                    else
                    {
                        bDoOutputDepartureTime = false;
                        bDoOutputArrivalTime = !viaLineIndexList.Contains(stnElement.BranchingLineID);
                    }
                }
                else
                {
                    if (bIsDown == true)
                    {
                        bDoOutputArrivalTime = true;
                        bDoOutputDepartureTime = viaLineIndexList.Contains(stnElement.BranchingLineID);
                    }
                    else
                    {
                        bDoOutputDepartureTime = true;
                        bDoOutputArrivalTime = viaLineIndexList.Contains(stnElement.BranchingLineID);
                    }
                }
            }
            else if (stnElement.IsMerging == true)
            {
                if (stnElement.IncludedLineID == 0)
                {
                    if (bIsDown == true)
                    {
                        bDoOutputArrivalTime = !viaLineIndexList.Contains(stnElement.MergingLineID);
                        bDoOutputDepartureTime = nextStnElement != null && nextStnElement.IncludedLineID == 0 ? true : false;
                    }
                    else
                    {
                        bDoOutputDepartureTime = !viaLineIndexList.Contains(stnElement.MergingLineID);
                        bDoOutputArrivalTime = nextStnElement != null && nextStnElement.IncludedLineID == 0 ? true : false;
                    }

                }
                else
                {
                    // The copy of the merging station: the main line goes on after it when the sub line only merges.
                    bool bOnlyMerges = dgInfoIntfc.GetLineInfo(stnElement.MergingLineID).StartStnName == "";
                    if (bIsDown == true)
                    {
                        bDoOutputArrivalTime = viaLineIndexList.Contains(stnElement.MergingLineID);
                        bDoOutputDepartureTime = nextStnElement != null && (nextStnElement.IncludedLineID != 0 || bOnlyMerges) ? true : false;
                    }
                    else
                    {
                        bDoOutputDepartureTime = viaLineIndexList.Contains(stnElement.MergingLineID);
                        bDoOutputArrivalTime = nextStnElement != null && (nextStnElement.IncludedLineID != 0 || bOnlyMerges) ? true : false;
                    }
                }
            }

            if (strStartStnName != strEndStnName)
            {
                if (bIsDown == true && stnElement.Name == strStartStnName
                    || bIsDown == false && stnElement.Name == strEndStnName)
                    bDoOutputArrivalTime = false;
                if (bIsDown == true && stnElement.Name == strEndStnName
                    || bIsDown == false && stnElement.Name == strStartStnName)
                    bDoOutputDepartureTime = false;
            }
        }

        /// <summary>
        /// Gets the information (such as the starting or ending time of the timetable) related to the display on the screen.
        /// </summary>
        /// <param name="strSaving">The string of the saving data.</param>
        /// <returns>The string expressing the information related to the display onscreen.</returns>
        private string AddDiagramDisplaySettingString(string strSaving)
        {
            if (dgInfoIntfc == null)
                return strSaving;

            return strSaving + cstrKitenJikokuKeyName + "000" + CstrCrLf
                                + cstrDiagramDgrYZahyouKyoriDefaultKeyName + "60" + CstrCrLf
                                + cstrCommentKeyName + CstrCrLf
                                + cstrGroupEndKey + CstrCrLf;
        }

        /// <summary>
        /// Gets the property strings.
        /// </summary>
        /// <param name="strSaving">The string of the saving data.</param>
        /// <returns>The string expressing the properties.</returns>
        private string AddDisplayProperties(string strSaving)
        {
            return strSaving + cstrDispPropKey + CstrCrLf
                                + "JikokuhyouFont=PointTextHeight=9;Facename=ＭＳ ゴシック" + CstrCrLf
                                + "JikokuhyouFont=PointTextHeight=9;Facename=ＭＳ ゴシック;Bold=1" + CstrCrLf
                                + "JikokuhyouFont=PointTextHeight=9;Facename=ＭＳ ゴシック;Itaric=1" + CstrCrLf
                                + "JikokuhyouFont=PointTextHeight=9;Facename=ＭＳ ゴシック;Bold=1;Itaric=1" + CstrCrLf
                                + "JikokuhyouFont=PointTextHeight=9;Facename=ＭＳ ゴシック" + CstrCrLf
                                + "JikokuhyouFont=PointTextHeight=9;Facename=ＭＳ ゴシック" + CstrCrLf
                                + "JikokuhyouFont=PointTextHeight=9;Facename=ＭＳ ゴシック" + CstrCrLf
                                + "JikokuhyouFont=PointTextHeight=9;Facename=ＭＳ ゴシック" + CstrCrLf
                                + "JikokuhyouVFont=PointTextHeight=9;Facename=@ＭＳ ゴシック" + CstrCrLf
                                + "DiaEkimeiFont=PointTextHeight=9;Facename=ＭＳ ゴシック" + CstrCrLf
                                + "DiaJikokuFont=PointTextHeight=9;Facename=ＭＳ ゴシック" + CstrCrLf
                                + "DiaRessyaFont=PointTextHeight=9;Facename=ＭＳ ゴシック" + CstrCrLf
                                + "CommentFont=PointTextHeight=9;Facename=ＭＳ ゴシック" + CstrCrLf
                                + "DiaMojiColor=00000000" + CstrCrLf
                                + "DiaHaikeiColor=00FFFFFF" + CstrCrLf
                                + "DiaRessyaColor=00000000" + CstrCrLf
                                + "DiaJikuColor=00C0C0C0" + CstrCrLf
                                + "EkimeiLength=6" + CstrCrLf
                                + "JikokuhyouRessyaWidth=5" + CstrCrLf
                                + cstrGroupEndKey + CstrCrLf;
        }


        // The following are for loading the data of ".oud" files.
        /// <summary>
        /// Analyzes the string from the loaded ".oud" file.
        /// </summary>
        /// <param name="strLine">The state of the data to assume.</param>
        /// <returns>Whether the analysis of the ","oud" file is successful.</returns>
        private bool AnalyzeThisLine(string strLine)
        {
            try
            {
                if (m_bTrainLoaded == true)
                    return true;

                if (strLine == cstrRosenGroupStartKey)
                {
                    // Change the loading mode into the one for the line names
                    m_bLineNameLoading = true;
                }
                else if (strLine == cstrEkiGroupStartKey)
                {
                    // Change the loading mode into the one for the station names
                    m_bLineNameLoading = false;
                    m_bStationNameLoading = true;
                }
                else if (strLine == cstrRessyashubetsuStartKey)
                {
                    // Change the loading mode into the one for the train types
                    m_bStationNameLoading = false;
                    m_bTrainTypeLoading = true;
                }
                else if (strLine == cstrDiagramNameStartKey)
                {
                    // Change the loading mode into the one for the diagram (train) names
                    m_bTrainTypeLoading = false;
                    m_bDiaLoading = true;
                    if (m_bUpTrainLoading == true)
                    {
                        m_bTrainLoaded = true;
                    }
                }
                else if (strLine == cstrDownTrainStartKey)
                {
                    // Change the loading mode into the one for the trains with the down direction
                    m_bDiaLoading = false;
                    m_bDownTrainLoading = true;
                }
                else if (strLine == cstrUpTrainStartKey)
                {
                    // Change the loading mode into the one for the trains with the up direction
                    m_bDownTrainLoading = false;
                    m_bUpTrainLoading = true;
                }
                else if (strLine == cstrTrainItemStartKey)
                {
                    // Change the loading mode into the one for the train informations
                    m_bTrainLoading = true;
                }
                else
                {
                    bool bValid = false;
                    // Check keywords in accordance with each loading modes.
                    if (strLine.IndexOf(cstrFileTypeKey) != -1)
                        bValid = AnalyzeThisLineAsFileType(strLine);
                    else if (m_bLineNameLoading)
                        bValid = AnalyzeThisLineAsLineName(strLine);
                    else if (m_bStationNameLoading)
                        bValid = AnalyzeThisLineAsStationName(strLine);
                    else if (m_bTrainTypeLoading)
                        bValid = AnalyzeThisLineAsTrainType(strLine);
                    else if (m_bDiaLoading)
                        bValid = AnalyzeThisLineAsDiagramName(strLine);
                    else if (m_bTrainLoading)
                        bValid = AnalyzeThisLineAsTrainInfo(strLine);

                    if (bValid == false)
                        return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception Occured at OuDiaInterface.AnalyzeThisLine" + " : " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                throw;
            }
        }

        /// <summary>
        /// Analyzes a file type indication string of ".oud" file.
        /// </summary>
        /// <param name="strLine">The string to analyze.</param>
        /// <returns>Whether the analysis of the string is successful.</returns>
        private bool AnalyzeThisLineAsFileType(string strLine)
        {
            try
            {
                if (strLine.IndexOf(cstrFileTypeKey) == -1)
                    return false;

                m_strLoadedFileType = strLine.Substring(cstrFileTypeKey.Length);
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception Occured at OuDiaInterface.AnalyzeThisLineAsFileType" + " : " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                throw;
            }
        }

        /// <summary>
        /// Analyzes a string for line names.
        /// </summary>
        /// <param name="strLine">The string to analyze.</param>
        /// <returns>Whether the analysis of the string is successful.</returns>
        private bool AnalyzeThisLineAsLineName(string strLine)
        {
            try
            {
                if (strLine.IndexOf(cstrRosenmeiKey) == -1)
                    return false;

                m_strLineName = strLine.Substring(cstrRosenmeiKey.Length);
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception Occured at OuDiaInterface.AnalyzeThisLineAsLineName" + " : " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                throw;
            }
        }

        /// <summary>
        /// Analyzes a string for station names.
        /// </summary>
        /// <param name="strLine">The string to analyze.</param>
        /// <returns>Whether the analysis of the string is successful.</returns>
        private bool AnalyzeThisLineAsStationName(string strLine)
        {
            try
            {
                // To distingush giroup end marks from station name informations.
                if (strLine.IndexOf(cstrEkimeiKey) == -1)
                    return true;

                string strStationName = strLine.Substring(cstrEkimeiKey.Length);
                m_LoadedStationNameList.Add(strStationName);
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception Occured at OuDiaInterface.AnalyzeThisLineAsStationName" + " : " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                throw;
            }
        }

        /// <summary>
        /// Analyzes a string for train types.
        /// </summary>
        /// <param name="strLine">The string to analyze.</param>
        /// <returns>Whether the analysis of the string is successful.</returns>
        private bool AnalyzeThisLineAsTrainType(string strLine)
        {
            try
            {
                // To distingush giroup end marks from train type informations.
                if (strLine.IndexOf(cstrEkimeiKey) != -1)
                    return true;

                if (strLine.IndexOf(cstrRessyaShubetsumeiKey) != -1)
                    m_strCurLoadedTrainTypeName = strLine.Substring(cstrRessyaShubetsumeiKey.Length);
                else if (strLine.IndexOf(cstrDiagramLineColorKey) != -1)
                {
                    string colorInfo = strLine.Substring(cstrDiagramLineColorKey.Length);
                    m_CurLoadedTrainTypeColor = GetColorFromLoadedString(colorInfo);
                }
                else if (strLine.IndexOf(cstrDiagramLineStyleKey) != -1)
                {
                    string strLineStyle = strLine.Substring(cstrDiagramLineStyleKey.Length);
                    m_bCurIsDotTrainTypeLine = strLineStyle == cstrLineStyle_Dot;
                }
                else if (strLine.IndexOf(cstrDiagramLineIsBoldKey) != -1)
                {
                    string strLineIsBold = strLine.Substring(cstrDiagramLineIsBoldKey.Length);
                    m_bCurIsBoldTrainTypeLine = strLineIsBold == "1";
                }
                else if (strLine.IndexOf(cstrStopMarkDrawTypeKey) != -1)
                    AddCurrentLoadedTrainTypeAsNewElement();

                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception Occured at OuDiaInterface.AnalyzeThisLineAsTrainType" + " : " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                throw;
            }
        }

        /// <summary>
        /// Adds the train type, which is currently analyzed, to the train type list.
        /// </summary>
        private void AddCurrentLoadedTrainTypeAsNewElement()
        {
            try
            {
                DiagramEnums.LineType lnType = DiagramEnums.LineType.NarrowSolid;
                if (m_bCurIsDotTrainTypeLine == false && m_bCurIsBoldTrainTypeLine == true)
                    lnType = DiagramEnums.LineType.ThickSolid;
                else if (m_bCurIsDotTrainTypeLine == true && m_bCurIsBoldTrainTypeLine == false)
                    lnType = DiagramEnums.LineType.NarrowDot;
                else if (m_bCurIsDotTrainTypeLine == true && m_bCurIsBoldTrainTypeLine == true)
                    lnType = DiagramEnums.LineType.ThickDot;

                TrainTypeSetting trainType = new TrainTypeSetting(m_strCurLoadedTrainTypeName, m_CurLoadedTrainTypeColor, lnType, DiagramEnums.StopPassType.ArrowStopPass);
                dgInfoIntfc.dgSetting.AddNewTrainTypeSetting(trainType);

                // Initialize state.
                m_CurLoadedTrainTypeColor = Color.Black;
                m_bCurIsDotTrainTypeLine = false;
                m_bCurIsBoldTrainTypeLine = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception Occured at OuDiaInterface.AddCurrentLoadedTrainTypeAsNewElement" + " : " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                throw;
            }
        }

        /// <summary>
        /// Gets the color from the read string, which is expressed as a hexidecimal number.
        /// </summary>
        /// <param name="strLoadedString">The string which expresses a color as a hexidecimal number</param>
        /// <returns>The color.</returns>
        private Color GetColorFromLoadedString(string strLoadedString)
        {
            if (strLoadedString.Length != 8)
                return Color.Black;

            string strAlpha = strLoadedString.Substring(0, 2);
            string strBlue = strLoadedString.Substring(2, 2);
            string strGreen = strLoadedString.Substring(4, 2);
            string strRed = strLoadedString.Substring(6, 2);

            int a = Convert.ToInt32(strAlpha, 16);
            int b = Convert.ToInt32(strBlue, 16);
            int g = Convert.ToInt32(strGreen, 16);
            int r = Convert.ToInt32(strRed, 16);

            return Color.FromArgb(0xff, r, g, b);
        }

        /// <summary>
        /// Analyzes a string for the diagram (train) name.
        /// </summary>
        /// <param name="strLine">The string to analyze.</param>
        /// <returns>Whether the analysis of the string is successful.</returns>
        private bool AnalyzeThisLineAsDiagramName(string strLine)
        {
            try
            {
                if (strLine.IndexOf(cstrDiagramNameKey) != -1)
                    m_strLoadedDiagramName = strLine.Substring(cstrDiagramNameKey.Length);

                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception Occured at OuDiaInterface.AnalyzeThisLineAsDiagramName" + " : " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                throw;
            }
        }

        /// <summary>
        /// Analyzes a string for each trains.
        /// </summary>
        /// <param name="strLine">The string to analyze.</param>
        /// <returns>Whether the analysis of the string is successful.</returns>
        private bool AnalyzeThisLineAsTrainInfo(string strLine)
        {
            try
            {
                if (strLine.IndexOf(cstrTrainTypeForTrainItemKey) != -1)
                {
                    int nTrainTypeIndex;
                    if (int.TryParse(strLine.Substring(cstrTrainTypeForTrainItemKey.Length), out nTrainTypeIndex) == false)
                        return false;

                    m_nCurLoadedTrainTypeIndex = nTrainTypeIndex;
                }
                else if (strLine.IndexOf(cstrTrainIDKey) != -1)
                    m_strCurLoadedTrainID = strLine.Substring(cstrTrainIDKey.Length).Trim();
                else if (strLine.IndexOf(cstrTrainNameKey) != -1)
                    m_strCurLoadedTrainName = strLine.Substring(cstrTrainNameKey.Length).Trim();
                else if (strLine.IndexOf(cstrTrainNameNumKey) != -1)
                {
                    string strTrainNameNum = strLine.Substring(cstrTrainNameNumKey.Length);
                    int nTrainNameNum = 0;
                    if (int.TryParse(strTrainNameNum, out nTrainNameNum) == false)
                        return false;

                    m_nCurLoadedTrainNameNum = nTrainNameNum;
                }
                else if (strLine.IndexOf(cstrTrainTimeKey) != -1)
                {
                    string strTrainTimeStatus = strLine.Substring(cstrTrainTimeKey.Length);
                    if (m_LoadedTrainInfo.AddNewTrain(m_bDownTrainLoading, m_nCurLoadedTrainTypeIndex, m_strCurLoadedTrainID, m_strCurLoadedTrainName, m_nCurLoadedTrainNameNum, strTrainTimeStatus, m_LoadedStationNameList.Count) == false)
                        return false;

                    // Initialize state.
                    m_nCurLoadedTrainTypeIndex = -1;
                    m_strCurLoadedTrainID = "";
                    m_strCurLoadedTrainName = "";
                    m_nCurLoadedTrainNameNum = 0;
                }

                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception Occured at OuDiaInterface.AnalyzeThisLineAsTrainInfo" + " : " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                throw;
            }
        }

        /// <summary>
        /// Set the loaded train information and the line information.
        /// </summary>
        private void InitializeLineInfo()
        {
            try
            {
                // Search duplicated station names in the station list.
                // This information will be used to delermine the diverging station, merging station and the end station of each sub line.
                List<string> duplicatedStationNameList = new List<string>();
                for (int i = 0; i < m_LoadedStationNameList.Count - 1; i++)
                {
                    string strFirstStationName = m_LoadedStationNameList[i];
                    for (int j = i + 1; j < m_LoadedStationNameList.Count; j++)
                    {
                        if (m_LoadedStationNameList[j] == strFirstStationName)
                        {
                            // Check whether the name is already set in the list to avoid the sation name to be registered as duplicated.
                            bool bAlreadyInList = false;
                            for (int k = 0; k < duplicatedStationNameList.Count; k++)
                            {
                                if (duplicatedStationNameList[k] == strFirstStationName)
                                {
                                    bAlreadyInList = true;
                                    break;
                                }
                            }
                            if (bAlreadyInList)
                                break;

                            // Add a station name to the list, if the name is duplicated.
                            duplicatedStationNameList.Add(strFirstStationName);
                            break;
                        }
                    }
                }

                InitializeBranchingAndMergingSubLine(duplicatedStationNameList);
                InitializeBranchingSubLine(duplicatedStationNameList);
                InitializeMergingSubLine(duplicatedStationNameList);

                ApplyLoadedLineInfoToDiagramInfo();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception Occured at OuDiaInterface.InitializeLineInfo" + " : " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                throw;
            }
        }

        /// <summary>
        /// Set the informaion of lines which both diverging and merging.
        /// </summary>
        /// <param name="duplicatedStationNameList">A list of duplicated station names.</param>
        private void InitializeBranchingAndMergingSubLine(List<string> duplicatedStationNameList)
        {
            try
            {
                int nFirstStationIndex = -1;
                int nSecondStationIndex = -1;
                string strFirstStationName = "";
                string strSecondStationName = "";
                int nFirstAndSecondStationDistance = -1;
                for (int i = 0; i < m_LoadedStationNameList.Count; i++)
                {
                    string strStationName = m_LoadedStationNameList[i];

                    if (nFirstStationIndex != -1 && nSecondStationIndex != -1)
                    {
                        if (nFirstAndSecondStationDistance != -1)
                        {
                            // Lines which both diverging and merging has at least one intermediate station.

                            // The information of the line has completed.
                            if (strStationName == strSecondStationName)
                            {
                                AddNewBranchingAndMergingLine(strFirstStationName, strSecondStationName);

                                // Initialize variables for the next line search.
                                nFirstStationIndex = -1;
                                nSecondStationIndex = -1;
                                strFirstStationName = "";
                                strSecondStationName = "";
                            }
                        }
                        else
                        {
                            // There is no intermediate station.
                            if (strStationName != strFirstStationName)
                            {
                                // This means tne first station exists, but there are two or more stations at the same position, so that the station name does not match to the name of the first station.
                                // This means that there is no station before this station which is not same as the first station.
                                // The combination of the first and second stations has failed.

                                // Search for a matching combination once again by initializing search information.
                                nFirstStationIndex = -1;
                                nSecondStationIndex = -1;
                                strFirstStationName = "";
                                strSecondStationName = "";
                            }
                            else if (i == nSecondStationIndex + 1)
                            {
                                // There is no intermediate station, and the second and the first stations are successive, and the first and the second station names are same.
                                // The information of the line has completed.
                                nFirstAndSecondStationDistance = i;
                            }
                            else
                            {
                                // There is no intermediate sataion.
                                // The first and the second station are not successive, and the first and the second station names are same.
                                // The combination of the first and second stations has failed.

                                // Search for a matching combination once again by initializing search information.
                                nFirstStationIndex = -1;
                                nSecondStationIndex = -1;
                                strFirstStationName = "";
                                strSecondStationName = "";
                            }
                        }
                    }
                    else if (nFirstStationIndex == -1)
                    {
                        // Search for a station in the duplicated station list.
                        if (duplicatedStationNameList.IndexOf(strStationName) == -1)
                            continue;

                        nFirstStationIndex = i;
                        strFirstStationName = strStationName;
                    }
                    else
                    {
                        // Search for the other station in the duplicated station list.
                        if (duplicatedStationNameList.IndexOf(strStationName) == -1)
                            continue;

                        if (strStationName == strFirstStationName)
                        {
                            // There are more than two stations with the same name in a line and a station with same name cannot both diverge and merge in a line, so that the program determine those stations to be diverging and merging stations to different lines.
                            nFirstStationIndex = -1;
                            strFirstStationName = "";
                            continue;
                        }

                        nSecondStationIndex = i;
                        strSecondStationName = strStationName;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception Occured at OuDiaInterface.InitializeBranchingAndMergingSubLine" + " : " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                throw;
            }
        }

        /// <summary>
        /// Adds the line, which both diverges and merges, to the loaded line information list.
        /// </summary>
        /// <param name="strFirstStationName">Name of the first station, which diverges.</param>
        /// <param name="strSecondStationName">Name of the second station, which merges.</param>
        private void AddNewBranchingAndMergingLine(string strFirstStationName, string strSecondStationName)
        {
            try
            {

                LoadedSubLineInfo loadedSubLineInfo = new LoadedSubLineInfo();
                loadedSubLineInfo.StartStnName = strFirstStationName;
                loadedSubLineInfo.EndStnName = strSecondStationName;

                bool bStarted = false;
                for (int i = 0; i < m_LoadedStationNameList.Count; i++)
                {
                    string strStationName = m_LoadedStationNameList[i];

                    if (strStationName == strSecondStationName)
                        break;

                    // Add intermediate stations.
                    if (bStarted)
                        loadedSubLineInfo.AddIntermediateStation(strStationName);

                    // Connot add the station first, because the station must not be included.
                    if (strStationName == strFirstStationName)
                        bStarted = true;
                }

                m_LoadedSubLineInfoList.Add(loadedSubLineInfo);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception Occured at OuDiaInterface.AddNewBranchingAndMergingLine" + " : " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                throw;
            }
        }

        /// <summary>
        /// Set the informaion of line which diverges.
        /// </summary>
        /// <param name="duplicatedStationNameList">A list of duplicated station names.</param>
        private void InitializeBranchingSubLine(List<string> duplicatedStationNameList)
        {
            try
            {

                int nFirstStationIndex = -1;
                string strFirstStationName = "";
                for (int i = 0; i < m_LoadedStationNameList.Count; i++)
                {
                    string strStationName = m_LoadedStationNameList[i];

                    if (duplicatedStationNameList.IndexOf(strStationName) != -1)
                    {
                        if (nFirstStationIndex == -1)
                        {
                            nFirstStationIndex = i;
                            strFirstStationName = strStationName;
                        }
                        else
                        {
                            // For lines which diverges, there must be no trian between the two stations, firt and second, with the diverging station.
                            if (strStationName == strFirstStationName)
                            {
                                if (m_LoadedTrainInfo.DoExistTrainAmongTheseStations(i - 1, i, i + 1) == false)
                                    AddNewBranchingLine(strFirstStationName);
                            }

                            nFirstStationIndex = -1;
                            strFirstStationName = "";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception Occured at OuDiaInterface.InitializeBranchingSubLine" + " : " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                throw;
            }
        }

        /// <summary>
        /// Adds the line, which diverges, to the loaded line information list.
        /// </summary>
        /// <param name="strStartStationName">Name of the diverging station.</param>
        private void AddNewBranchingLine(string strStartStationName)
        {
            try
            {

                LoadedSubLineInfo loadedSubLineInfo = new LoadedSubLineInfo();
                loadedSubLineInfo.StartStnName = strStartStationName;

                bool bStarted = false;
                for (int i = 0; i < m_LoadedStationNameList.Count; i++)
                {
                    string strStationName = m_LoadedStationNameList[i];

                    if (strStationName == strStartStationName)
                    {
                        if (bStarted)
                            break;
                    }

                    // Add intermediate stations.
                    if (bStarted)
                        loadedSubLineInfo.AddIntermediateStation(strStationName);

                    // Connot add the station first, because the station must not be included.
                    if (strStationName == strStartStationName)
                        bStarted = true;
                }
                m_LoadedSubLineInfoList.Add(loadedSubLineInfo);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception Occured at OuDiaInterface.AddNewBranchingLine" + " : " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                throw;
            }
        }

        /// <summary>
        /// Set the informaion of line which merges.
        /// </summary>
        /// <param name="duplicatedStationNameList">A list of duplicated station names.</param>
        private void InitializeMergingSubLine(List<string> duplicatedStationNameList)
        {
            try
            {

                int nFirstStationIndex = -1;
                string strFirstStationName = "";
                for (int i = 0; i < m_LoadedStationNameList.Count; i++)
                {
                    string strStationName = m_LoadedStationNameList[i];

                    if (duplicatedStationNameList.IndexOf(strStationName) != -1)
                    {
                        if (nFirstStationIndex == -1)
                        {
                            nFirstStationIndex = i;
                            strFirstStationName = strStationName;
                        }
                        else
                        {
                            // For lines which merges, there must be two trains, one coming from the main line side and the other going to the main line side, between the two stations, firt and second, with the merging station.
                            if (strStationName == strFirstStationName)
                            {
                                if (m_LoadedTrainInfo.DoExistTrainAmongTheseStations(i - 1, i, i + 1) == true)
                                    AddNewMergingLine(strFirstStationName);
                            }

                            nFirstStationIndex = -1;
                            strFirstStationName = "";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception Occured at OuDiaInterface.InitializeMergingSubLine" + " : " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                throw;
            }
        }

        /// <summary>
        /// Adds the line, which merges, to the loaded line information list.
        /// </summary>
        /// <param name="strEndStationName">Name of the merging station.</param>
        private void AddNewMergingLine(string strEndStationName)
        {
            try
            {

                LoadedSubLineInfo loadedSubLineInfo = new LoadedSubLineInfo();
                loadedSubLineInfo.EndStnName = strEndStationName;

                bool bStarted = false;
                for (int i = 0; i < m_LoadedStationNameList.Count; i++)
                {
                    string strStationName = m_LoadedStationNameList[i];

                    if (strStationName == strEndStationName)
                    {
                        if (bStarted)
                            break;
                    }

                    // Add intermediate stations.
                    if (bStarted)
                        loadedSubLineInfo.AddIntermediateStation(strStationName);

                    // Connot add the station first, because the station must not be included.
                    if (strStationName == strEndStationName)
                        bStarted = true;
                }
                m_LoadedSubLineInfoList.Add(loadedSubLineInfo);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception Occured at OuDiaInterface.AddNewMergingLine" + " : " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                throw;
            }
        }

        /// <summary>
        /// Convert the line information in the station name list into the data of the diagram.
        /// </summary>
        private void ApplyLoadedLineInfoToDiagramInfo()
        {
            try
            {
                ApplyLoadedMainLineInfoToDiagram();

                for (int i = 0; i < m_LoadedSubLineInfoList.Count; i++)
                {
                    LoadedSubLineInfo subLineInfo = m_LoadedSubLineInfoList[i];
                    ApplyThisLoadedSubLineInfoToDiagram(i, subLineInfo);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception Occured at OuDiaInterface.ApplyLoadedLineInfoToDiagramInfo" + " : " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                throw;
            }
        }

        /// <summary>
        /// Gets the informaion of the main line and convert it into the data of the main line in DiagramInfo data.
        /// </summary>
        private void ApplyLoadedMainLineInfoToDiagram()
        {
            try
            {
                // Search for the stations which will not appear in the informatin of the main line.
                string strEndStationName = "";
                bool bToBeCheck = false;
                List<string> staionNameListInMainLine = new List<string>();
                for (int i = 0; i < m_LoadedStationNameList.Count; i++)
                {
                    string strStationName = m_LoadedStationNameList[i];

                    if (strEndStationName != "" && bToBeCheck == false)
                    {
                        if (strStationName == strEndStationName)
                            bToBeCheck = true;

                        continue;
                    }

                    // Search for the station information of the branch line from the station, which is the start point of the branching line.
                    if (bToBeCheck == false)
                    {
                        LoadedSubLineInfo branchingLine = GetBranchingAndMergingLineWithThisStartStationName(strStationName);
                        if (branchingLine != null)
                        {
                            strEndStationName = branchingLine.EndStnName;
                            continue;
                        }
                    }

                    // Search for the station, which is the end point of the merging line, neither after the diverging and the merging point.
                    bool bIsIncludedInTheOtherLines = false;
                    for (int j = 0; j < m_LoadedSubLineInfoList.Count; j++)
                    {
                        if (m_LoadedSubLineInfoList[j].ContainsThisStationName(strStationName))
                        {
                            bIsIncludedInTheOtherLines = true;
                            break;
                        }
                    }

                    if (bIsIncludedInTheOtherLines == false)
                    {
                        if (staionNameListInMainLine.IndexOf(strStationName) == -1)
                            staionNameListInMainLine.Add(strStationName);

                        if (strStationName == strEndStationName)
                        {
                            strEndStationName = "";
                            bToBeCheck = false;
                        }
                    }
                }

                LineInfo mainLineInfo = dgInfoIntfc.GetLineInfo(0);
                if (mainLineInfo == null)
                    return;
                StationInfo stationInfo = mainLineInfo.GetStationInfo();
                // picup stations in the main line.
                for (int i = 0; i < staionNameListInMainLine.Count; i++)
                {
                    StationItem stationItem = new StationItem(staionNameListInMainLine[i], i, true, true, DiagramEnums.LineType.NarrowSolid, DiagramEnums.StationType.NormalStationType, 0f, "");
                    stationInfo.AddStation(stationItem);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception Occured at OuDiaInterface.ApplyLoadedMainLineInfoToDiagram" + " : " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                throw;
            }
        }

        /// <summary>
        /// Get the diverging and the merging line information, which starts at the specified station.
        /// </summary>
        /// <param name="strStationName">Station name which is expressed as the start point of the diverging and the meging line.</param>
        private LoadedSubLineInfo GetBranchingAndMergingLineWithThisStartStationName(string strStationName)
        {
            LoadedSubLineInfo branchingLine = null;
            for (int i = 0; i < m_LoadedSubLineInfoList.Count; i++)
            {
                LoadedSubLineInfo subLineInfo = m_LoadedSubLineInfoList[i];
                if (subLineInfo.IsBranchingAndMergingSubLine() == false)
                    continue;

                if (subLineInfo.StartStnName == strStationName)
                {
                    branchingLine = subLineInfo;
                    break;
                }
            }

            return branchingLine;
        }

        /// <summary>
        /// Converts the sub line information into the data of the diagram.
        /// </summary>
        /// <param name="nSubLineIndex">The index of the sub line.</param>
        /// <param name="subLineInfo">The sub line Information.</param>
        private void ApplyThisLoadedSubLineInfoToDiagram(int nSubLineIndex, LoadedSubLineInfo subLineInfo)
        {
            try
            {
                if (subLineInfo == null)
                    return;

                LineInfo lineInfo = new LineInfo();
                StationInfo stationInfo = lineInfo.GetStationInfo();
                for (int i = 0; i < subLineInfo.GetStationNameCount(); i++)
                {
                    float fDistance;
                    if (subLineInfo.StartStnName != "")
                        fDistance = i + 1;
                    else
                        fDistance = i;

                    StationItem stationItem = new StationItem(subLineInfo.GetThisStationName(i), fDistance, true, true, DiagramEnums.LineType.NarrowSolid, DiagramEnums.StationType.NormalStationType, 0f, "");
                    stationInfo.AddStation(stationItem);
                }

                string strName = "支線" + (nSubLineIndex + 1).ToString();
                lineInfo.Name = strName;
                lineInfo.StartStnName = subLineInfo.StartStnName;
                lineInfo.EndStnName = subLineInfo.EndStnName;

                if (subLineInfo.EndStnName != "")
                {
                    StationItem stationItem = stationInfo.GetStation(subLineInfo.GetStationNameCount() - 1);
                    if (stationItem != null)
                        lineInfo.EndDis = stationItem.Distance + 1;
                }

                dgInfoIntfc.AddThisSubLineInfo(lineInfo);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception Occured at OuDiaInterface.ApplyThisLoadedSubLineInfoToDiagram" + " : " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                throw;
            }
        }

        /// <summary>
        /// Analyzes the values in the train information.
        /// </summary>
        private void InitializeTrainInfo()
        {
            try
            {
                for (int i = 0; i < m_LoadedTrainInfo.GetTrainCount(true); i++)
                {
                    LoadedTrainElement loadedTrainElement = m_LoadedTrainInfo.GetThisTrainElement(true, i);
                    if (loadedTrainElement != null)
                        InitializeThisTrainElement(true, loadedTrainElement);
                }

                for (int i = 0; i < m_LoadedTrainInfo.GetTrainCount(false); i++)
                {
                    LoadedTrainElement loadedTrainElement = m_LoadedTrainInfo.GetThisTrainElement(false, i);
                    if (loadedTrainElement != null)
                        InitializeThisTrainElement(false, loadedTrainElement);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception Occured at OuDiaInterface.InitializeTrainInfo" + " : " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                throw;
            }
        }

        /// <summary>
        /// Converts the loaded train information into the data of the diagram.
        /// </summary>
        /// <param name="bIsDown">Whether this train is a down train.</param>
        /// <param name="element">The information of the loaded train.</param>
        private void InitializeThisTrainElement(bool bIsDown, LoadedTrainElement element)
        {
            try
            {
                if (element == null)
                    return;

                TrainItem trnItem = new TrainItem(element.TrainID, element.TrainName, element.TrainNameNum, DiagramEnums.PowerType.ElectricPower, DiagramEnums.TransportationType.PassengerType, element.TrainTypeIndex, DiagramEnums.OperationDateType.EverydayOperation, false, false, false, false, false, bIsDown);
                for (int i = 0; i < dgInfoIntfc.GetLineCount(); i++)
                {
                    LineInfo lineInfo = dgInfoIntfc.GetLineInfo(i);
                    if (lineInfo == null)
                        continue;

                    StationInfo stationInfo = lineInfo.GetStationInfo();
                    for (int j = 0; j < stationInfo.GetStationCount(); j++)
                    {
                        StationItem stationItem = stationInfo.GetStation(j);
                        if (stationItem != null)
                            ApplyTimeInfoToThisStation(element, trnItem, stationItem.Name);
                    }
                }

                // Set the station information for planning diagram. In the present file type of ".oud", the function cannot be used without this method.
                trnItem.SetupStartStopStationsInfo(dgInfoIntfc.GetLineInfoList());

                dgInfoIntfc.GetTrainInfo().AddTrain(bIsDown, trnItem);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception Occured at OuDiaInterface.InitializeThisTrainElement" + " : " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                throw;
            }
        }

        /// <summary>
        /// Applies the time informaion of the loaded train at the specified station to the diagram.
        /// </summary>
        /// <param name="loadedTrainElement">The information of the specified trian.</param>
        /// <param name="trnItem">The information to register to the diagram before.</param>
        /// <param name="strStationName">The station name to be examined.</param>
        private void ApplyTimeInfoToThisStation(LoadedTrainElement loadedTrainElement, TrainItem trnItem, string strStationName)
        {
            try
            {
                if (loadedTrainElement == null || trnItem == null)
                    return;

                DateTime departureTime = new DateTime();
                TimeSpan stopTime = new TimeSpan();
                DiagramEnums.StopType stpTyp = DiagramEnums.StopType.NormalStopType;
                bool bIsFoundTimeItem = false;
                for (int i = 0; i < m_LoadedStationNameList.Count; i++)
                {
                    // Rows in the order the train runs through them.
                    int nRow = trnItem.IsDown ? i : m_LoadedStationNameList.Count - 1 - i;
                    if (m_LoadedStationNameList[nRow] != strStationName)
                        continue;

                    LoadedTimeTableElement loadedTimeItem = loadedTrainElement.GetThisTimeTableElement(trnItem.IsDown, nRow);
                    if (loadedTimeItem == null)
                        continue;

                    if (loadedTimeItem.StpTyp == StopType_TimeTableElement.NormalStop && loadedTimeItem.IsNullDepartureTime() == false)
                    {
                        // A junction station is written in two rows: the arrival is in the first row, the departure in the second.
                        DateTime arrivalTime = bIsFoundTimeItem ? departureTime - stopTime : loadedTimeItem.DepartureTime - loadedTimeItem.StopTime;
                        departureTime = loadedTimeItem.DepartureTime;
                        stopTime = departureTime - arrivalTime;
                        stpTyp = DiagramEnums.StopType.NormalStopType;
                        bIsFoundTimeItem = true;
                    }
                    else if (loadedTimeItem.StpTyp == StopType_TimeTableElement.Passage)
                    {
                        departureTime = loadedTimeItem.DepartureTime;
                        stopTime = loadedTimeItem.StopTime;
                        stpTyp = DiagramEnums.StopType.PassageType;
                        bIsFoundTimeItem = true;
                        break;
                    }
                }

                if (bIsFoundTimeItem == true)
                {
                    TimeTableItem timeTableItem = new TimeTableItem(strStationName, departureTime, stopTime, stpTyp);
                    trnItem.AddThisTimeTableItem(strStationName, timeTableItem);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception Occured at OuDiaInterface.ApplyTimeInfoToThisStation" + " : " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                throw;
            }
        }

        // For Branching and Merging Lines
        /// <summary>
        /// Deletes the time informaions from and after a diverging station, remaining the time information at the dvierging station.
        /// </summary>
        /// <param name="trnItem">The information of the specified train.</param>
        /// <param name="strStartStnName">Name of the start station.</param>
        /// <param name="strEndStnName">Name of the end station.</param>
        private void ClearTimeInfoOnMainLineBetweenTheseStations(TrainItem trnItem, string strStartStnName, string strEndStnName)
        {
            try
            {
                if (trnItem == null)
                    return;

                LineInfo mainLine = dgInfoIntfc.GetLineInfo(0);
                if (mainLine == null)
                    return;

                bool bStarted = false;
                StationInfo stationInfo = mainLine.GetStationInfo();
                for (int i = 0; i < stationInfo.GetStationCount(); i++)
                {
                    StationItem stationItem = stationInfo.GetStation(i);
                    if (stationItem == null)
                        continue;

                    if (stationItem.Name == strEndStnName)
                        break;

                    if (bStarted)
                        trnItem.DeleteThisTimeTableItem(stationItem.Name);

                    if (stationItem.Name == strStartStnName)
                        bStarted = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception Occured at OuDiaInterface.ClearTimeInfoOnMainLineBetweenTheseStations" + " : " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                throw;
            }
        }

        /// <summary>
        /// Loads the ".oud" file.
        /// </summary>
        /// <param name="strFileName">The name of the file to open</param>
        /// <returns>Whether the process is successful.</returns>
        public bool OnOpen(string strFileName)
        {
            if (dgInfoIntfc == null)
                return false;

            StreamReader sr = null;
            // 読み込めなかったときに戻す、今のダイヤグラム
            XmlDocument current = dgInfoIntfc.GetXmlDocument();
            bool bModified = dgInfoIntfc.Modified;
            bool bOpened = false;

            try
            {
                sr = new StreamReader(strFileName, Encoding.GetEncoding("shift_jis"));
                ClearInfo(false);

                // Load line informaiton in the ".oud" file.
                string strLine = "";
                while ((strLine = sr.ReadLine()) != null)
                {
                    if (AnalyzeThisLine(strLine) == false)
                        return false;
                }

                InitializeLineInfo();
                InitializeTrainInfo();
                dgInfoIntfc.TmpStnInfoMgmt.UpdateAllValues(dgInfoIntfc.GetLineInfoList());

                // Reset the flag of the modification of the file.
                dgInfoIntfc.Modified = false;

                bOpened = true;
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("ファイル読み込みに失敗しました : " + ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            finally
            {

                if (sr != null)
                    sr.Close();

                if (!bOpened)
                {
                    dgInfoIntfc.SetXmlDocument(current);
                    dgInfoIntfc.TmpStnInfoMgmt.UpdateAllValues(dgInfoIntfc.GetLineInfoList());
                    dgInfoIntfc.Modified = bModified;
                }
            }
        }

        /// <summary>
        /// Saves the ".oud" file.
        /// </summary>
        /// <param name="strNewFileName">The name of the file to save.</param>
        /// <param name="strXMLFileName">The name of the ".xml" file according to which ".oud" file is created.</param>
        /// <returns>Whether the file is written.</returns>
        public bool OnSave(string strNewFileName, string strXMLFileName)
        {
            if (dgInfoIntfc == null)
                return false;

            StreamWriter sw = null;

            try
            {
                ClearInfo(true);
                CreateOuDiaData(strNewFileName, strXMLFileName);

                // Create a string to write into the ".oud" file.
                string strSavingData = GetSavingString();

                // Save the ".oud" file.
                sw = new StreamWriter(strNewFileName, false, Encoding.GetEncoding("Shift_JIS"));

                sw.Write(strSavingData);
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("ファイル保存に失敗しました : " + ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            finally
            {
                if (sw != null)
                    sw.Close();
            }
        }
    }
}
