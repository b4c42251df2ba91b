/*
 * Main window of a timetable and diagram editor. The constructor builds one DiagramInfoInterface
 * and passes that same instance to the grid, picture box, printing, temporary-info, analysis and
 * ouDiaIntfc helpers, so they all read and write one shared document. Most menu handlers pick a
 * target from tabControl1.SelectedIndex (down grid, up grid, or the diagram picture box) and hand
 * the work to those helpers. After a change they re-sync the other views by reinitializing or
 * updating tempDgInfoIntfc, updating the grids and refreshing DiagramPictureBox. The Modified flag
 * on the shared data decides whether New, Open and closing first ask before discarding.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Sujitaro
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Path of the document bound to this window; empty means no file yet, which makes Save
        /// fall through to Save As. It is set after a successful open and after a Save As to
        /// ".xml", and it feeds the title bar through GetFormHeaderText.
        /// </summary>
        private string fileName = "";
        /// <summary>ダイヤグラムの情報</summary>
        private DiagramInfo.DiagramInfoInterface dgInfoIntfc;
        /// <summary>ダイヤグラムグリッドビュー</summary>
        private DiagramGrid.DiagramGrid_MyGridView m_DgGrid_MyGridView;
        /// <summary>ダイヤグラムピクチャーボックス</summary>
        private DiagramPictureBox.DiagramPictureBoxInterface dgPctIntfc;
        /// <summary>
        /// Passed only to TrainAnalysisInterface in the constructor; the form itself makes no other
        /// call on it.
        /// </summary>
        private DiagramInfo.ExternalFuncLib externalFuncLib;
        /// <summary>
        /// Helper that receives the menu item lists in menuStrip1_MenuActivate and
        /// contextMenuStrip1_Opening and sets their state from the document and selection.
        /// </summary>
        private FunctionLib.FunctionLibInterface funcLibIntfc;
        /// <summary>
        /// Printing helper built over the picture box interface and the shared data; preview, print
        /// and each PrintPage event go through it with printDocument1.
        /// </summary>
        private MyPrinting.PrintingInterface prtIntfc;
        /// <summary>テンポラリダイヤグラムの情報</summary>
        private TempDiagramInfo.TempDiagramInfoInterface tempDgInfoIntfc;
        /// <summary>列車解析インターフェイス</summary>
        private TrainAnalysis.TrainAnalysisInterface trAnalysisIntfc;
        /// <summary>OuDiaのインターフェイス</summary>
        private OuDiaInterface.OuDiaInterface ouDiaIntfc;

        private const float cfTrackBarOffsetX = 30f;

        #region インポートしてるDLL
        /// <summary>dll SendMessage</summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern IntPtr SendMessage(HandleRef hWnd, int msg, IntPtr wParam, IntPtr lParam);
        /// <summary>描画変更</summary>
        private const int WM_SETREDRAW = 11;
        #endregion

        #region コンストラクタ
        public Form1()
        {
            // Must run first: the grid views, DiagramPictureBox and menu items it creates are
            // passed into the helper constructors below, so they must already exist.
            InitializeComponent();
            this.fileName = "";
            // Created before every other helper because they all take this instance (or its
            // ATrnInfo) and keep working on it instead of their own copy.
            this.dgInfoIntfc = new DiagramInfo.DiagramInfoInterface();

            // The down and up timetable grids are wrapped together, so later calls choose between
            // them with a bool (true for down, false for up).
            this.m_DgGrid_MyGridView = new DiagramGrid.DiagramGrid_MyGridView(this.MyDiagramGridViewDown, this.MyDiagramGridViewUp);
            // The picture box helper gets both the shared data and its ATrnInfo; paint and mouse
            // handlers pass ATrnInfo again on each call.
            this.dgPctIntfc = new DiagramPictureBox.DiagramPictureBoxInterface(this.DiagramPictureBox, dgInfoIntfc, dgInfoIntfc.ATrnInfo);
            this.externalFuncLib = new DiagramInfo.ExternalFuncLib();
            this.funcLibIntfc = new FunctionLib.FunctionLibInterface();
            this.prtIntfc = new MyPrinting.PrintingInterface(dgPctIntfc, dgInfoIntfc);
            // Temporary info is derived from the shared data; edit handlers call
            // InitializeTempDiagramInfo or UpdateTempDiagramInfoFor… after changes so it tracks
            // the current document.
            this.tempDgInfoIntfc = new TempDiagramInfo.TempDiagramInfoInterface(dgInfoIntfc);
            // Analyses see tempDgInfoIntfc as the edit handlers last left it, along with the
            // shared data and externalFuncLib.
            this.trAnalysisIntfc = new TrainAnalysis.TrainAnalysisInterface(dgInfoIntfc, tempDgInfoIntfc, externalFuncLib);
            // Handles the ".oud" branch of Open, Save and Save As; ".xml" files go through
            // dgInfoIntfc directly.
            this.ouDiaIntfc = new OuDiaInterface.OuDiaInterface(dgInfoIntfc);
        }
        #endregion

        #region 各インターフェイスの取得プロパティ
        /// <summary>
        /// フォームのヘッダテキストを取得する
        /// </summary>
        private string GetFormHeaderText()
        {
            // Builds the title as the localized application name, " - ", and only the file name
            // part of fileName, so a path ending in "line.xml" shows as "<name> - line.xml"; with
            // no file the title ends in " - ".
            MultiLanguage.MultiLanguageInterface mLIntfc = new MultiLanguage.MultiLanguageInterface();
            System.Globalization.CultureInfo cInfo = System.Globalization.CultureInfo.CurrentCulture;

            return mLIntfc.Get_Sujitaro(cInfo) + " - " +
                System.IO.Path.GetFileName(fileName);
        }

        /// <summary>
        /// メインメニュー
        /// </summary>
        private void InitializeMainMenu()
        {
            // Sets the localized text of each designer-created main menu item for the current UI
            // culture; it runs from Form1_Load, so it must not be called before
            // InitializeComponent.
            MultiLanguage.MainMenuStrings mS = new MultiLanguage.MainMenuStrings();
            System.Globalization.CultureInfo cInfo = System.Globalization.CultureInfo.CurrentCulture;

            // File menu: the parent item first, then its children in menu order.
            mS.InitializeMainMenu_File(MainMenuItem_File, cInfo);
            mS.InitializeMainMenu_FileNew(MainMenuItem_FileNew, cInfo);
            mS.InitializeMainMenu_FileOpen(MainMenuItem_FileOpen, cInfo);
            mS.InitializeMainMenu_FileSave(MainMenuItem_FileSave, cInfo);
            mS.InitializeMainMenu_FileSaveAs(MainMenuItem_FileSaveAs, cInfo);
            mS.InitializeMainMenu_PrintPreview(MainMenuItem_PrintPreview, cInfo);
            mS.InitializeMainMenu_Print(MainMenuItem_Print, cInfo);
            mS.InitializeMainMenu_FileClose(MainMenuItem_FileClose, cInfo);

            // Edit menu group; the train, time, diagram, car management and split/merge submenus
            // follow below.
            mS.InitializeMainMenu_Edit(MainMenuItem_Edit, cInfo);
            mS.InitializeMainMenu_EditLine(MainMenuItem_EditLine, cInfo);
            mS.InitializeMainMenu_EditStation(MainMenuItem_EditStation, cInfo);

            mS.InitializeMainMenu_EditTrain(MainMenuItem_EditTrain, cInfo);
            mS.InitializeMainMenu_EditTrainAdd(MainMenuItem_EditTrainAdd, cInfo);
            mS.InitializeMainMenu_EditTrainDelete(MainMenuItem_EditTrainDelete, cInfo);
            mS.InitializeMainMenu_EditTrainDeleteSelectedItem(MainMenuItem_EditTrainDeleteSelectedItem, cInfo);
            mS.InitializeMainMenu_EditTrainDeleteAllDownTrains(MainMenuItem_EditTrainDeleteAllDownTrains, cInfo);
            mS.InitializeMainMenu_EditTrainDeleteAllUpTrains(MainMenuItem_EditTrainDeleteAllUpTrains, cInfo);
            mS.InitializeMainMenu_EditTrainModify(MainMenuItem_EditTrainModify, cInfo);
            mS.InitializeMainMenu_EditTrainMerge(MainMenuItem_EditTrainMerge, cInfo);
            mS.InitializeMainMenu_EditTrainToOther(MainMenuItem_EditTrainToOther, cInfo);
            mS.InitializeMainMenu_EditTrainSort(MainMenuItem_EditTrainSort, cInfo);
            mS.InitializeMainMenu_EditTrainSortForward(MainMenuItem_EditTrainSortForward, cInfo);
            mS.InitializeMainMenu_EditTrainSortBackward(MainMenuItem_EditTrainSortBackward, cInfo);
            mS.InitializeMainMenu_EditTrainSortModifyAll(MainMenuItem_EditTrainSortModifyAll, cInfo);
            mS.InitializeMainMenu_EditTrainSortModifyAllOnEachTrain(MainMenuItem_EditTrainSortModifyAllOnEachTrain, cInfo);
            mS.InitializeMainMenu_EditTrainSortModifyAllOnEachStation(MainMenuItem_EditTrainSortModifyAllOnEachStation, cInfo);
            mS.InitializeMainMenu_EditTrainModifyAll(MainMenuItem_EditTrainModifyAll, cInfo);
            mS.InitializeMainMenu_EditTrainModifyAllTrainNumber(MainMenuItem_EditTrainModifyAllTrainNumber, cInfo);
            mS.InitializeMainMenu_EditTrainModifyAllPatternDiagram(MainMenuItem_EditTrainModifyAllPatternDiagram, cInfo);
            mS.InitializeMainMenu_EditTrainModifyAllCSVImport(MainMenuItem_EditTrainModifyAllCSVImport, cInfo);
            mS.InitializeMainMenu_EditTrainCount(MainMenuItem_EditTrainCount, cInfo);

            mS.InitializeMainMenu_EditTime(MainMenuItem_EditTime, cInfo);
            mS.InitializeMainMenu_EditTimeStopPass(MainMenuItem_EditTimeStopPass, cInfo);
            mS.InitializeMainMenu_EditTimeStopPassNormalStop(MainMenuItem_EditTimeStopPassNormalStop, cInfo);
            mS.InitializeMainMenu_EditTimeStopPassOperationalStop(MainMenuItem_EditTimeStopPassOperationalStop, cInfo);
            mS.InitializeMainMenu_EditTimeStopPassPassage(MainMenuItem_EditTimeStopPassPassage, cInfo);
            mS.InitializeMainMenu_EditTimeStopPassClearPassageTime(MainMenuItem_EditTimeStopPassClearPassageTime, cInfo);
            mS.InitializeMainMenu_EditTimeCopy(MainMenuItem_EditTimeCopy, cInfo);
            mS.InitializeMainMenu_EditTimePaste(MainMenuItem_EditTimePaste, cInfo);
            mS.InitializeMainMenu_EditTimeDelete(MainMenuItem_EditTimeDelete, cInfo);
            mS.InitializeMainMenu_EditTimeModifyAll(MainMenuItem_EditTimeModifyAll, cInfo);
            mS.InitializeMainMenu_EditTimeAutomaticComplement(MainMenuItem_EditTimeAutomaticComplement, cInfo);

            mS.InitializeMainMenu_EditDiagram(MainMenuItem_EditDiagram, cInfo);
            mS.InitializeMainMenu_EditDiagramTimeView(MainMenuItem_EditDiagramTimeView, cInfo);
            mS.InitializeMainMenu_EditDiagramAutomaticTrainAddition(MainMenuItem_EditDiagramAutomaticTrainAddition, cInfo);

            mS.InitializeMainMenu_EditCarManagement(MainMenuItem_EditCarManagement, cInfo);
            mS.InitializeMainMenu_EditCarManagementTrainsConnections(MainMenuItem_EditCarManagementTrainsConnections, cInfo);
            mS.InitializeMainMenu_EditCarManagementAllItems(MainMenuItem_EditCarManagementAllItems, cInfo);

            mS.InitializeMainMenu_EditSplitMerge(MainMenuItem_EditSplitMerge, cInfo);

            // View, Analyze, Setting, AutoTrain and Help menus; the Analyze items use the field
            // names spelled as in the designer.
            mS.InitializeMainMenu_View(MainMenuItem_View, cInfo);
            mS.InitializeMainMenu_ViewTrainSplitMerge(MainMenuItem_ViewTrainSplitMerge, cInfo);
            mS.InitializeMainMenu_ViewTrainOperation(MainMenuItem_ViewTrainOperation, cInfo);

            mS.InitializeMainMenu_Analyze(MainMenuItem_Analyze, cInfo);
            mS.InitializeMainMenu_AnalyzeIndividually(MainMenuItem_AnalyzeIndivisually, cInfo);
            mS.InitializeMainMenu_AnalyzeIndividuallyTrainCrossing(MainMenuItem_AnalyzeIndivisuallyTrainCrossing, cInfo);
            mS.InitializeMainMenu_AnalyzeIndividuallyCrowdedTime(MainMenuItem_AnalyzeIndivisuallyCrowdedTime, cInfo);
            mS.InitializeMainMenu_AnalyzeIndividuallySpecialTrain(MainMenuItem_AnalyzeIndivisuallySpecialTrain, cInfo);
            mS.InitializeMainMenu_AnalyzeIndividuallyTrip(MainMenuItem_AnalyzeIndivisuallyTrip, cInfo);
            mS.InitializeMainMenu_AnalyzeIndividuallyTripChanceSpeed(MainMenuItem_AnalyzeIndivisuallyTripChanceSpeed, cInfo);
            mS.InitializeMainMenu_AnalyzeIndividuallyStopTime(MainMenuItem_AnalyzeIndivisuallyStopTime, cInfo);
            mS.InitializeMainMenu_AnalyzeTotally(MainMenuItem_AnalyzeTotally, cInfo);
            mS.InitializeMainMenu_AnalyzeTotalTotal(MainMenuItem_AnalyzeTotalTotal, cInfo);

            mS.InitializeMainMenu_Setting(MainMenuItem_Setting, cInfo);
            mS.InitializeMainMenu_SettingTimeTable(MainMenuItem_SettingTimeTable, cInfo);
            mS.InitializeMainMenu_SettingTrainType(MainMenuItem_SettingTrainType, cInfo);
            mS.InitializeMainMenu_SettingDiagram(MainMenuItem_SettingDiagram, cInfo);

            mS.InitializeMainMenu_AutoTrain(MainMenuItem_AutoTrain, cInfo);
            mS.InitializeMainMenu_AutoTrainLine(MainMenuItem_AutoTrainLine, cInfo);
            mS.InitializeMainMenu_AutoTrainTrain(MainMenuItem_AutoTrainTrain, cInfo);

            mS.InitializeMainMenu_Help(MainMenuItem_Help, cInfo);
            mS.InitializeMainMenu_HelpAbout(MainMenuItem_HelpAbout, cInfo);
        }

        /// <summary>
        /// コンテキストメニュー
        /// </summary>
        private void InitializeContextMenu()
        {
            // Same pattern as InitializeMainMenu, for the items of the picture box context menu
            // (station, train, car management and split/merge groups).
            MultiLanguage.ContextMenuStrings cTS = new MultiLanguage.ContextMenuStrings();
            System.Globalization.CultureInfo cInfo = System.Globalization.CultureInfo.CurrentCulture;

            cTS.InitializeContextMenu_Station(contextMenuItem_Station, cInfo);
            cTS.InitializeContextMenu_StationTimeSetting(contextMenuItem_StationTimeSetting, cInfo);
            cTS.InitializeContextMenu_StationStationDrawing(contextMenuItem_StationStationDrawing, cInfo);
            cTS.InitializeContextMenu_StationDelete(contextMenuItem_StationDelete, cInfo);

            cTS.InitializeContextMenu_Train(contextMenuItem_Train, cInfo);
            cTS.InitializeContextMenu_TrainView(contextMenuItem_TrainView, cInfo);
            cTS.InitializeContextMenu_TrainViewBoth(contextMenuItem_TrainViewBoth, cInfo);
            cTS.InitializeContextMenu_TrainViewDown(contextMenuItem_TrainViewDown, cInfo);
            cTS.InitializeContextMenu_TrainViewUp(contextMenuItem_TrainViewUp, cInfo);
            cTS.InitializeContextMenu_TrainViewSelectedOnly(contextMenuItem_TrainViewSelected, cInfo);
            cTS.InitializeContextMenu_TrainSelectAllStations(contextMenuItem_TrainSelectAllStations, cInfo);
            cTS.InitializeContextMenu_TrainTimeConfirmation(contextMenuItem_TrainConfirmTime, cInfo);
            cTS.InitializeContextMenu_TrainToOthers(contextMenuItem_TrainToOthers, cInfo);
            cTS.InitializeContextMenu_TrainDelete(contextMenuItem_TrainDelete, cInfo);
            cTS.InitializeContextMenu_TrainMerge(contextMenuItem_TrainMerge, cInfo);
            cTS.InitializeContextMenu_TrainCrossingAnalysis(contextMenuItem_TrainCrossingAnalysis, cInfo);

            cTS.InitializeContextMenu_CarManagement(contextMenuItem_CarMngmt, cInfo);
            cTS.InitializeContextMenu_CarManagementAdd(contextMenuItem_CarMngmtAdd, cInfo);
            cTS.InitializeContextMenu_SplitMerge(contextMenuItem_SplitMerge, cInfo);
        }

        /// <summary>
        /// データグリッドビューのインターフェイスの初期化
        /// </summary>
        private void InitializeGridViewLanguage()
        {
            // Labels the three tab pages with localized text, such as "<timetable>(<down>)" for
            // page 0.
            MultiLanguage.MultiLanguageInterface mLIntfc = new MultiLanguage.MultiLanguageInterface();
            System.Globalization.CultureInfo cInfo = System.Globalization.CultureInfo.CurrentCulture;

            string sTimeTable = mLIntfc.Get_TimeTable(cInfo);
            string sDown = mLIntfc.Get_Down(cInfo);
            string sUp = mLIntfc.Get_Up(cInfo);
            string sDiagram = mLIntfc.Get_Diagram(cInfo);

            // Page 0 is labeled as the down timetable, 1 as the up timetable and 2 as the diagram;
            // handlers elsewhere compare SelectedIndex with TabPageName values, so the tab order
            // and those values must agree.
            this.tabControl1.TabPages[0].Text = sTimeTable + "(" + sDown + ")";
            this.tabControl1.TabPages[1].Text = sTimeTable + "(" + sUp + ")";
            this.tabControl1.TabPages[2].Text = sDiagram;
        }
        #endregion

        #region ピクチャーボックスのサイズ取得メソッド
        /// <summary>
        /// ピクチャーボックスのサイズ変更
        /// </summary>
        private void UpdatePictureBoxSize()
        {
            // With no lines the method returns at once and the picture box keeps its previous
            // size.
            List<DiagramInfo.LineInfo> lineList = dgInfoIntfc.GetLineInfoList();
            if (lineList.Count == 0) return;

            Size siz = dgPctIntfc.GetDiagramSize(0, lineList.Count - 1, 0,
                dgInfoIntfc.GetLineInfoList(), true, dgInfoIntfc.dgSetting, dgInfoIntfc.dgSetting.StartHour, dgInfoIntfc.dgSetting.EndHour);
            this.DiagramPictureBox.Width = siz.Width;
            this.DiagramPictureBox.Height = siz.Height;
        }
        #endregion

        #region メインメニューのハンドルメソッド
        /// <summary>
        /// 新規をクリックする
        /// </summary>
        private void MainMenuItem_FileNew_Click(object sender, EventArgs e)
        {
            // Asks before discarding only when the shared data reports unsaved changes; answering
            // No leaves everything untouched.
            if (this.dgInfoIntfc.Modified)
            {
                MultiLanguage.MultiLanguageInterface mLIntfc = new MultiLanguage.MultiLanguageInterface();
                System.Globalization.CultureInfo cInfo = System.Globalization.CultureInfo.CurrentCulture;

                string sPrompt = mLIntfc.Get_DeleteAllContentsConfirmation(cInfo);
                string sTitle = mLIntfc.Get_DeleteDataTitle(cInfo);
                if (MessageBox.Show(sPrompt, sTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }
            }

            // Unbinds the file first so the title and a later Save reflect a new, unnamed
            // document.
            fileName = "";
            this.Text = GetFormHeaderText();

            // Data is cleared before the grids are rebuilt so OnUpdateGridViews reads the empty
            // document; the picture box frame is cleared and repainted last.
            this.dgInfoIntfc.ClearAllInfo();
            this.m_DgGrid_MyGridView.ClearTextMofificationOnGridViews();
            this.m_DgGrid_MyGridView.OnUpdateGridViews(dgInfoIntfc);
            this.dgPctIntfc.ClearDiagramFrame();
            this.DiagramPictureBox.Refresh();
        }

        /// <summary>
        /// 開くをクリックする
        /// </summary>
        private void MainMenuItem_FileOpen_Click(object sender, EventArgs e)
        {
            MultiLanguage.MultiLanguageInterface mLIntfc = new MultiLanguage.MultiLanguageInterface();
            System.Globalization.CultureInfo cInfo = System.Globalization.CultureInfo.CurrentCulture;

            // Same discard prompt as New, shown before the file dialog so cancelling it costs
            // nothing.
            if (this.dgInfoIntfc.Modified)
            {
                string sPrompt = mLIntfc.Get_DeleteAllContentsConfirmation(cInfo);
                string sTitle = mLIntfc.Get_DeleteDataTitle(cInfo);
                if (MessageBox.Show(sPrompt, sTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }
            }

            string sXML = mLIntfc.Get_XMLFileType(cInfo);
            string sOuDia = mLIntfc.Get_OuDiaFileType(cInfo);
            string sAll = mLIntfc.Get_AllFileType(cInfo);
            OpenFileDialog oFD = new OpenFileDialog();
            // Three filter entries (XML, .oud, all files); choosing a file through "all files"
            // still has to end in ".xml" or ".oud" to load.
            oFD.Filter = sXML + "(*.xml)|*.xml|" + sOuDia + "(*.oud)|*.oud|" + sAll + "(*.*)|*.*";
            if (oFD.ShowDialog() != DialogResult.OK) return;
            Cursor.Current = Cursors.WaitCursor;

            bool bIsOpened = false;
            // GetExtension includes the dot and == is an ordinal, case-sensitive comparison, so
            // "a.XML" or "a.txt" matches neither branch and bIsOpened stays false.
            if (System.IO.Path.GetExtension(oFD.FileName) == ".xml")
            {
                bIsOpened = dgInfoIntfc.OnOpenFile(oFD.FileName);
            }
            else if (System.IO.Path.GetExtension(oFD.FileName) == ".oud")
            {
                bIsOpened = ouDiaIntfc.OnOpen(oFD.FileName);
            }

            // On failure the error is shown and the cursor restored; fileName and the title keep
            // their old values.
            if (!bIsOpened)
            {
                MessageBox.Show(mLIntfc.Get_FailedToLoadFile(cInfo), "Sujitaro",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                Cursor.Current = Cursors.Default;
                return;
            }

            // The picture box is resized before InitializeDiagramFrame because the frame is laid
            // out from its new Width and Height.
            this.UpdatePictureBoxSize();
            // Current vertical scroll offset of panel1, used as the top Y of the visible area.
            float fTopY = this.panel1.VerticalScroll.Value;
            List<DiagramInfo.LineInfo> lineList = dgInfoIntfc.GetLineInfoList();
            // An opened document with no lines returns here, before the grids, temporary info,
            // fileName and title are updated.
            if (lineList.Count == 0) return;
            List<string> stationName = dgInfoIntfc.GetStationNamesForThisLineID(lineList.Count - 1);
            if (stationName == null) return;
            int nStationCount = stationName.Count;
            dgPctIntfc.InitializeDiagramFrame(DiagramPictureBox.Width, DiagramPictureBox.Height,
                dgInfoIntfc, lineList, fTopY, true, true,
                false, null, 0, lineList.Count - 1, 0, nStationCount - 1,
                dgInfoIntfc.dgSetting, dgInfoIntfc.ATrnInfo, dgInfoIntfc.dgSetting.StartHour, dgInfoIntfc.dgSetting.EndHour);

            // Temporary info is rebuilt from the newly loaded data before the grids and analyses
            // use it.
            tempDgInfoIntfc.InitializeTempDiagramInfo();

            // Focus returns to the grid of the current tab; on the diagram tab focus is left as it
            // is.
            if (this.tabControl1.SelectedIndex == (int)TabPageName.Time_Down)
            {
                this.ActiveControl = this.MyDiagramGridViewDown;
            }
            else if (this.tabControl1.SelectedIndex == (int)TabPageName.Time_Up)
            {
                this.ActiveControl = this.MyDiagramGridViewUp;
            }
            // Grid contents and pending text edits from the previous document are cleared before
            // the grids are filled from the new data, and diagram selections are dropped before
            // the repaint.
            m_DgGrid_MyGridView.ClearAllInfo();
            m_DgGrid_MyGridView.ClearTextMofificationOnGridViews();
            m_DgGrid_MyGridView.OnUpdateGridViews(dgInfoIntfc);
            dgPctIntfc.DDrawingInfo.ClearSelections();
            this.DiagramPictureBox.Refresh();

            Cursor.Current = Cursors.Default;

            // fileName and the title are updated only once loading and view setup have succeeded.
            this.fileName = oFD.FileName;
            this.Text = GetFormHeaderText();
        }

        /// <summary>
        /// 上書き保存
        /// </summary>
        private void MainMenuItem_FileSave_Click(object sender, EventArgs e)
        {
            // With no bound file this delegates to Save As, which sets and resets the cursor
            // itself; the reset below then runs again.
            this.Cursor = Cursors.WaitCursor;
            if (this.fileName.Equals(""))
            {
                MainMenuItem_FileSaveAs_Click(sender, e);
            }
            else if (System.IO.Path.GetExtension(this.fileName) == ".oud")
            {
                // The target and the current file name are the same here; Modified is cleared only
                // when OnSave returns true.
                if (this.ouDiaIntfc.OnSave(this.fileName, this.fileName))
                {
                    this.dgInfoIntfc.Modified = false;
                }
            }
            else
            {
                // Any extension other than ".oud" is written through dgInfoIntfc.OnSave; this
                // handler does not touch Modified on this path.
                this.dgInfoIntfc.OnSave(this.fileName);
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// 名前を付けて保存
        /// </summary>
        private void MainMenuItem_FileSaveAs_Click(object sender, EventArgs e)
        {
            MultiLanguage.MultiLanguageInterface mLIntfc = new MultiLanguage.MultiLanguageInterface();
            System.Globalization.CultureInfo cInfo = System.Globalization.CultureInfo.CurrentCulture;

            string sXML = mLIntfc.Get_XMLFileType(cInfo);
            string sOuDia = mLIntfc.Get_OuDiaFileType(cInfo);
            string sAll = mLIntfc.Get_AllFileType(cInfo);
            SaveFileDialog fD = new SaveFileDialog();
            fD.Filter = sXML + "(*.xml)|*.xml|" + sOuDia + "(*.oud)|*.oud|" + sAll + "(*.*)|*.*";
            // Cancelling the dialog returns before the cursor changes or anything is written.
            if (fD.ShowDialog() != DialogResult.OK) return;

            this.Cursor = Cursors.WaitCursor;
            // Only a ".xml" target rebinds fileName; a ".oud" target is written with the current
            // fileName as the second argument and fileName stays as it was, and any other
            // extension writes nothing.
            if (System.IO.Path.GetExtension(fD.FileName) == ".xml")
            {
                this.dgInfoIntfc.OnSave(fD.FileName);
                this.fileName = fD.FileName;
            }
            else if (System.IO.Path.GetExtension(fD.FileName) == ".oud")
            {
                this.ouDiaIntfc.OnSave(fD.FileName, this.fileName);
            }
            // The title is refreshed on every path past the dialog, including the ones that leave
            // fileName unchanged.
            this.Text = GetFormHeaderText();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// 印刷プレビュー
        /// </summary>
        private void MainMenuItem_PrintPreview_Click(object sender, EventArgs e)
        {
            // Uses the designer's printDocument1, whose PrintPage event is routed to
            // prtIntfc.OnPrintPage below.
            prtIntfc.OnPrintPreview(printDocument1);
        }

        /// <summary>
        /// 印刷
        /// </summary>
        private void MainMenuItem_Print_Click(object sender, EventArgs e)
        {
            prtIntfc.OnPrint(printDocument1);
        }

        /// <summary>
        /// 閉じる
        /// </summary>
        private void MainMenuItem_FileClose_Click(object sender, EventArgs e)
        {
            // Closing raises Form1_FormClosing, which may cancel it when there are unsaved
            // changes.
            Close();
        }

        /// <summary>
        /// 路線
        /// </summary>
        private void MainMenuItem_EditLine_Click(object sender, EventArgs e)
        {
            // Nothing is re-synced unless the line dialog returns OK.
            DialogResult dR = dgInfoIntfc.OnEditLines();

            if (dR != DialogResult.OK) return;

            // After a line edit the temporary info and grids are rebuilt from the data and the
            // diagram repainted; the picture box size and frame are not recomputed here.
            this.tempDgInfoIntfc.InitializeTempDiagramInfo();
            m_DgGrid_MyGridView.OnUpdateGridViews(dgInfoIntfc);
            this.DiagramPictureBox.Refresh();
        }

        /// <summary>
        /// 駅
        /// </summary>
        private void MainMenuItem_EditStation_Click(object sender, EventArgs e)
        {
            // Station edits change the frame's station range, so on OK the full resize, frame,
            // temporary info and grid rebuild runs, as after Open.
            DialogResult dR = dgInfoIntfc.OnEditStations();
            if (dR != DialogResult.OK) return;

            this.UpdatePictureBoxSize();
            float fTopY = this.panel1.VerticalScroll.Value;
            List<DiagramInfo.LineInfo> lineList = dgInfoIntfc.GetLineInfoList();
            // With no lines the method stops after the resize attempt, skipping the frame,
            // temporary info and grid update.
            if (lineList.Count == 0) return;
            // Station count of the last line sets the last station index (count - 1) passed to the
            // frame.
            int nStationCount = dgInfoIntfc.GetStationCountForThisLineID(lineList.Count - 1);
            dgPctIntfc.InitializeDiagramFrame(DiagramPictureBox.Width, DiagramPictureBox.Height,
                dgInfoIntfc, lineList, fTopY, true, true,
                false, null, 0, lineList.Count - 1, 0, nStationCount - 1,
                dgInfoIntfc.dgSetting, dgInfoIntfc.ATrnInfo, dgInfoIntfc.dgSetting.StartHour, dgInfoIntfc.dgSetting.EndHour);

            tempDgInfoIntfc.InitializeTempDiagramInfo();

            this.m_DgGrid_MyGridView.OnUpdateGridViews(dgInfoIntfc);
            this.DiagramPictureBox.Refresh();
        }

        /// <summary>
        /// 列車追加
        /// </summary>
        private void MainMenuItem_EditTrainAdd_Click(object sender, EventArgs e)
        {
            // A train can be added only from a timetable tab; on the diagram tab the command does
            // nothing. The bool selects the down (true) or up (false) grid.
            if (this.tabControl1.SelectedIndex == (int)TabPageName.Time_Down)
            {
                m_DgGrid_MyGridView.OnAddTrain(true, dgInfoIntfc);
                this.ActiveControl = this.MyDiagramGridViewDown;
            }
            else if (this.tabControl1.SelectedIndex == (int)TabPageName.Time_Up)
            {
                m_DgGrid_MyGridView.OnAddTrain(false, dgInfoIntfc);
                this.ActiveControl = this.MyDiagramGridViewUp;
            }
        }

        /// <summary>
        /// 列車変更
        /// </summary>
        private void MainMenuItem_EditTrainModify_Click(object sender, EventArgs e)
        {
            // On a timetable tab the grid edits the train; any other tab falls to the diagram
            // branch.
            if (this.tabControl1.SelectedIndex == (int)TabPageName.Time_Down)
            {
                m_DgGrid_MyGridView.OnModifyTrain(true, dgInfoIntfc);
            }
            else if (this.tabControl1.SelectedIndex == (int)TabPageName.Time_Up)
            {
                m_DgGrid_MyGridView.OnModifyTrain(false, dgInfoIntfc);
            }
            else
            {
                // Flags held by the drawing info are reset before the selected trains are read, as
                // in the other diagram-side train commands.
                dgPctIntfc.DDrawingInfo.ClearAllBoolValues();
                List<DiagramInfo.TrainItem> trains = this.dgPctIntfc.DDrawingInfo.GetSelectedTrainsList();
                // The shared data is changed first, then the grids mirror the new times of the
                // same trains, then the diagram is repainted.
                this.dgInfoIntfc.OnModifyTrainFromDiagram(trains);
                m_DgGrid_MyGridView.OnModifyTrainTimeOnDiagram(trains, dgInfoIntfc);
                this.DiagramPictureBox.Refresh();
            }

            // Runs after every branch so the temporary info follows whichever view made the
            // change.
            tempDgInfoIntfc.InitializeTempDiagramInfo();
        }

        /// <summary>
        /// 列車を選択した状態で[合成]
        /// </summary>
        private void MainMenuItem_EditTrainMerge_Click(object sender, EventArgs e)
        {
            if (this.tabControl1.SelectedIndex == (int)TabPageName.Time_Down)
            {
                m_DgGrid_MyGridView.OnMergeTrains(true, dgInfoIntfc);
            }
            else if (this.tabControl1.SelectedIndex == (int)TabPageName.Time_Up)
            {
                m_DgGrid_MyGridView.OnMergeTrains(false, dgInfoIntfc);
            }
            else
            {
                dgPctIntfc.DDrawingInfo.ClearAllBoolValues();
                List<DiagramInfo.TrainItem> trains = this.dgPctIntfc.DDrawingInfo.GetSelectedTrainsList();
                // On the diagram tab the selection is cleared and the diagram repainted only when
                // the merge reports success.
                if (m_DgGrid_MyGridView.OnMergeTrainsOnDiagram(trains, dgInfoIntfc))
                {
                    this.dgPctIntfc.DDrawingInfo.ClearSelections();
                    this.DiagramPictureBox.Refresh();
                }
            }

            // Temporary info is reinitialized whether or not the merge succeeded.
            tempDgInfoIntfc.InitializeTempDiagramInfo();
        }

        /// <summary>
        /// 他線への直通
        /// </summary>
        private void MainMenuItem_EditTrainToOther_Click(object sender, EventArgs e)
        {
            // Through-running to other lines is set only from a timetable tab; the diagram tab is
            // ignored.
            if (this.tabControl1.SelectedIndex == (int)TabPageName.Time_Down)
            {
                m_DgGrid_MyGridView.OnToOtherLineSetting(true, dgInfoIntfc);
            }
            else if (this.tabControl1.SelectedIndex == (int)TabPageName.Time_Up)
            {
                m_DgGrid_MyGridView.OnToOtherLineSetting(false, dgInfoIntfc);
            }
        }

        /// <summary>
        /// 前へ
        /// </summary>
        private void MainMenuItem_EditTrainSortForward_Click(object sender, EventArgs e)
        {
            // The second argument of OnMoveTrain is the direction: true moves the train forward,
            // false (in the next handler) backward.
            if (this.tabControl1.SelectedIndex == (int)TabPageName.Time_Down)
            {
                m_DgGrid_MyGridView.OnMoveTrain(true, true, dgInfoIntfc);
            }
            else if (this.tabControl1.SelectedIndex == (int)TabPageName.Time_Up)
            {
                m_DgGrid_MyGridView.OnMoveTrain(false, true, dgInfoIntfc);
            }
        }

        /// <summary>
        /// 後ろへ
        /// </summary>
        private void MainMenuItem_EditTrainSortBackward_Click(object sender, EventArgs e)
        {
            if (this.tabControl1.SelectedIndex == (int)TabPageName.Time_Down)
            {
                m_DgGrid_MyGridView.OnMoveTrain(true, false, dgInfoIntfc);
            }
            else if (this.tabControl1.SelectedIndex == (int)TabPageName.Time_Up)
            {
                m_DgGrid_MyGridView.OnMoveTrain(false, false, dgInfoIntfc);
            }
        }


        /// <summary>
        /// 一括変更
        /// </summary>
        private void MainMenuItem_EditTrainSortModifyAllOnEachTrain_Click(object sender, EventArgs e)
        {
            // Bulk change of train order on each train, for the grid of the current timetable tab
            // only.
            if (this.tabControl1.SelectedIndex == (int)TabPageName.Time_Down)
            {
                m_DgGrid_MyGridView.OnAllTrainModification(true, dgInfoIntfc);
            }
            else if (this.tabControl1.SelectedIndex == (int)TabPageName.Time_Up)
            {
                m_DgGrid_MyGridView.OnAllTrainModification(false, dgInfoIntfc);
            }
        }

        /// <summary>
        /// 一括変更
        /// </summary>
        private void MainMenuItem_EditTrainSortModifyAllOnEachStation_Click(object sender, EventArgs e)
        {
            // Bulk change of train order on each station, for the grid of the current timetable
            // tab only.
            if (this.tabControl1.SelectedIndex == (int)TabPageName.Time_Down)
            {
                m_DgGrid_MyGridView.OnAllTrainSequenceOnStation(true, dgInfoIntfc);
            }
            else if (this.tabControl1.SelectedIndex == (int)TabPageName.Time_Up)
            {
                m_DgGrid_MyGridView.OnAllTrainSequenceOnStation(false, dgInfoIntfc);
            }
        }

        /// <summary>
        /// 一括編集
        /// </summary>
        private void MainMenuItem_EditTrainModifyAllTrainNumber_Click(object sender, EventArgs e)
        {
            // This and the pattern diagram and CSV import commands also receive tempDgInfoIntfc;
            // this handler does not reinitialize it afterwards.
            if (this.tabControl1.SelectedIndex == (int)TabPageName.Time_Down)
            {
                m_DgGrid_MyGridView.OnAutoTrainID(true, dgInfoIntfc, tempDgInfoIntfc);
            }
            else if (this.tabControl1.SelectedIndex == (int)TabPageName.Time_Up)
            {
                m_DgGrid_MyGridView.OnAutoTrainID(false, dgInfoIntfc, tempDgInfoIntfc);
            }
        }

        /// <summary>
        /// 一括編集
        /// </summary>
        private void MainMenuItem_EditTrainModifyAllPatternDiagram_Click(object sender, EventArgs e)
        {
            if (this.tabControl1.SelectedIndex == (int)TabPageName.Time_Down)
            {
                m_DgGrid_MyGridView.OnPatternDiagram(true, dgInfoIntfc, tempDgInfoIntfc);
            }
            else if (this.tabControl1.SelectedIndex == (int)TabPageName.Time_Up)
            {
                m_DgGrid_MyGridView.OnPatternDiagram(false, dgInfoIntfc, tempDgInfoIntfc);
            }
        }

        /// <summary>
        /// 一括編集(CSVを使って)
        /// </summary>
        private void MainMenuItem_EditTrainModifyAllCSVImport_Click(object sender, EventArgs e)
        {
            if (this.tabControl1.SelectedIndex == (int)TabPageName.Time_Down)
            {
                m_DgGrid_MyGridView.OnCSVImport(true, dgInfoIntfc, tempDgInfoIntfc);
            }
            else if (this.tabControl1.SelectedIndex == (int)TabPageName.Time_Up)
            {
                m_DgGrid_MyGridView.OnCSVImport(false, dgInfoIntfc, tempDgInfoIntfc);
            }
        }

        /// <summary>
        /// 列車数カウント
        /// </summary>
        private void MainMenuItem_EditTrainCount_Click(object sender, EventArgs e)
        {
            // Counting trains works from the shared data and does not depend on the selected tab.
            this.dgInfoIntfc.OnCountTrain();
        }

        /// <summary>
        /// 停車/通過[通常停車]
        /// </summary>
        private void MainMenuItem_EditTimeStopPassNormalStop_Click(object sender, EventArgs e)
        {
            // The three stop/pass commands differ only in the StopType passed; on the diagram tab
            // they do nothing.
            if (this.tabControl1.SelectedIndex == (int)TabPageName.Time_Down)
            {
                m_DgGrid_MyGridView.OnModifyStopType(true, DiagramInfo.DiagramEnums.StopType.NormalStopType, dgInfoIntfc);
            }
            else if (this.tabControl1.SelectedIndex == (int)TabPageName.Time_Up)
            {
                m_DgGrid_MyGridView.OnModifyStopType(false, DiagramInfo.DiagramEnums.StopType.NormalStopType, dgInfoIntfc);
            }
        }

        /// <summary>
        /// 停車/通過[運転停車]
        /// </summary>
        private void MainMenuItem_EditTimeStopPassOperationalStop_Click(object sender, EventArgs e)
        {
            if (this.tabControl1.SelectedIndex == (int)TabPageName.Time_Down)
            {
                m_DgGrid_MyGridView.OnModifyStopType(true, DiagramInfo.DiagramEnums.StopType.OperationalStopType, dgInfoIntfc);
            }
            else if (this.tabControl1.SelectedIndex == (int)TabPageName.Time_Up)
            {
                m_DgGrid_MyGridView.OnModifyStopType(false, DiagramInfo.DiagramEnums.StopType.OperationalStopType, dgInfoIntfc);
            }
        }

        /// <summary>
        /// 停車/通過[通過]
        /// </summary>
        private void MainMenuItem_EditTimeStopPassPassage_Click(object sender, EventArgs e)
        {
            if (this.tabControl1.SelectedIndex == (int)TabPageName.Time_Down)
            {
                m_DgGrid_MyGridView.OnModifyStopType(true, DiagramInfo.DiagramEnums.StopType.PassageType, dgInfoIntfc);
            }
            else if (this.tabControl1.SelectedIndex == (int)TabPageName.Time_Up)
            {
                m_DgGrid_MyGridView.OnModifyStopType(false, DiagramInfo.DiagramEnums.StopType.PassageType, dgInfoIntfc);
            }
        }

        /// <summary>
        /// 停車/通過[通過時刻初期化]
        /// </summary>
        private void MainMenuItem_EditTimeStopPassClearPassageTime_Click(object sender, EventArgs e)
        {
            // Clears passage times in the selected cells of the current timetable grid.
            if (this.tabControl1.SelectedIndex == (int)TabPageName.Time_Down)
            {
                m_DgGrid_MyGridView.OnTimeClear(true, dgInfoIntfc);
            }
            else if (this.tabControl1.SelectedIndex == (int)TabPageName.Time_Up)
            {
                m_DgGrid_MyGridView.OnTimeClear(false, dgInfoIntfc);
            }
        }

        /// <summary>
        /// 時刻コピー
        /// </summary>
        private void MainMenuItem_EditTimeCopy_Click(object sender, EventArgs e)
        {
            // Copy and paste of times are grid operations; the bool picks which grid's selection
            // is used.
            if (this.tabControl1.SelectedIndex == (int)TabPageName.Time_Down)
            {
                m_DgGrid_MyGridView.DoTimeCopy(true, dgInfoIntfc);
            }
            else if (this.tabControl1.SelectedIndex == (int)TabPageName.Time_Up)
            {
                m_DgGrid_MyGridView.DoTimeCopy(false, dgInfoIntfc);
            }
        }

        /// <summary>
        /// 時刻貼り付け
        /// </summary>
        private void MainMenuItem_EditTimePaste_Click(object sender, EventArgs e)
        {
            if (this.tabControl1.SelectedIndex == (int)TabPageName.Time_Down)
            {
                m_DgGrid_MyGridView.DoTimePaste(true, dgInfoIntfc);
            }
            else if (this.tabControl1.SelectedIndex == (int)TabPageName.Time_Up)
            {
                m_DgGrid_MyGridView.DoTimePaste(false, dgInfoIntfc);
            }
        }

        /// <summary>
        /// 時刻削除
        /// </summary>
        private void MainMenuItem_EditTimeDelete_Click(object sender, EventArgs e)
        {
            // Deletes the times in the current timetable grid's selection.
            if (this.tabControl1.SelectedIndex == (int)TabPageName.Time_Down)
            {
                m_DgGrid_MyGridView.OnTimeDelete(true, dgInfoIntfc);
            }
            else if (this.tabControl1.SelectedIndex == (int)TabPageName.Time_Up)
            {
                m_DgGrid_MyGridView.OnTimeDelete(false, dgInfoIntfc);
            }
        }

        /// <summary>
        /// 時刻一括編集
        /// </summary>
        private void MainMenuItem_EditTimeModifyAll_Click(object sender, EventArgs e)
        {
            // Bulk time edit applies to the grid of the current timetable tab.
            if (this.tabControl1.SelectedIndex == (int)TabPageName.Time_Down)
            {
                m_DgGrid_MyGridView.OnAllTimeModification(true, dgInfoIntfc);
            }
            else if (this.tabControl1.SelectedIndex == (int)TabPageName.Time_Up)
            {
                m_DgGrid_MyGridView.OnAllTimeModification(false, dgInfoIntfc);
            }
        }

        /// <summary>
        /// 自動補完
        /// </summary>
        private void MainMenuItem_EditTimeAutomaticComplement_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// ダイヤグラムの時刻表示
        /// </summary>
        private void MainMenuItem_EditDiagramTimeView_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 自動列車追加
        /// </summary>
        private void MainMenuItem_EditDiagramAutomaticTrainAddition_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 分割/併合
        /// </summary>
        private void MainMenuItem_EditSplitMerge_Click(object sender, EventArgs e)
        {
            // On a timetable tab the grid handles the split/merge edit; on the diagram tab the
            // selected trains go to dgInfoIntfc directly. In each case the diagram is repainted
            // only on success.
            if (this.tabControl1.SelectedIndex == (int)TabPageName.Time_Down)
            {
                if (m_DgGrid_MyGridView.OnEditTrainSplitMergeFromTimetable(true, dgInfoIntfc))
                {
                    this.DiagramPictureBox.Refresh();
                }
            }
            else if (this.tabControl1.SelectedIndex == (int)TabPageName.Time_Up)
            {
                if (m_DgGrid_MyGridView.OnEditTrainSplitMergeFromTimetable(false, dgInfoIntfc))
                {
                    this.DiagramPictureBox.Refresh();
                }
            }
            else
            {
                List<DiagramInfo.TrainItem> trains = this.dgPctIntfc.DDrawingInfo.GetSelectedTrainsList();
                if (this.dgInfoIntfc.OnEditTrainSplitMergeFromDiagram(trains))
                {
                    this.DiagramPictureBox.Refresh();
                }
            }
        }

        /// <summary>
        /// 列車分割/併合の表示
        /// </summary>
        private void MainMenuItem_ViewTrainSplitMerge_Click(object sender, EventArgs e)
        {
            // Shows the split/merge view from the shared data; nothing in this window is refreshed
            // afterwards.
            dgInfoIntfc.ViewTrainSplitMerge();
        }

        /// <summary>
        /// 運行状況の表示
        /// </summary>
        private void MainMenuItem_ViewTrainOperation_Click(object sender, EventArgs e)
        {
            // The viewing form is shown modally and disposed by the using block when it closes.
            using (FormTrainOperationViewing trainOperationViewing = new FormTrainOperationViewing(dgInfoIntfc))
            {
                trainOperationViewing.ShowDialog();
            }
        }

        /// <summary>
        /// 列車交差
        /// </summary>
        private void MainMenuItem_AnalyzeIndivisuallyTrainCrossing_Click(object sender, EventArgs e)
        {
            // The analysis handlers pass no arguments; each analysis works from the data,
            // temporary info and library given to trAnalysisIntfc in the constructor.
            this.trAnalysisIntfc.OnTrainCrossingAnalysis();
        }

        /// <summary>
        /// 混雑時間
        /// </summary>
        private void MainMenuItem_AnalyzeIndivisuallyCrowdedTime_Click(object sender, EventArgs e)
        {
            this.trAnalysisIntfc.OnCrowdedTimeAnalysis();
        }

        /// <summary>
        /// 優等列車
        /// </summary>
        private void MainMenuItem_AnalyzeIndivisuallySpecialTrain_Click(object sender, EventArgs e)
        {
            this.trAnalysisIntfc.OnSpecialTrainAnalysis();
        }

        /// <summary>
        /// 乗車区間
        /// </summary>
        private void MainMenuItem_AnalyzeIndivisuallyTrip_Click(object sender, EventArgs e)
        {
            this.trAnalysisIntfc.OnTripAnalysis();
        }

        /// <summary>
        /// 乗車機会速度
        /// </summary>
        private void MainMenuItem_AnalyzeIndivisuallyTripChanceSpeed_Click(object sender, EventArgs e)
        {
            this.trAnalysisIntfc.OnTripChanceSpeedAnalysis();
        }

        /// <summary>
        /// 停車時間
        /// </summary>
        private void MainMenuItem_AnalyzeIndivisuallyStopTime_Click(object sender, EventArgs e)
        {
            this.trAnalysisIntfc.OnStopTimeAnalysis();
        }

        /// <summary>
        /// 総合評価
        /// </summary>
        private void MainMenuItem_AnalyzeTotalTotal_Click(object sender, EventArgs e)
        {
            this.trAnalysisIntfc.OnTotalAnalysis();
        }

        /// <summary>
        /// 時刻表
        /// </summary>
        private void MainMenuItem_SettingTimeTable_Click(object sender, EventArgs e)
        {
            // When the timetable setting is changed, both grids are re-laid out from the data,
            // down first and then up, under a wait cursor.
            if (this.dgInfoIntfc.OnModifyTimetableSetting())
            {
                Cursor.Current = Cursors.WaitCursor;
                m_DgGrid_MyGridView.OnTimetableSettingModification(true, dgInfoIntfc);
                m_DgGrid_MyGridView.OnTimetableSettingModification(false, dgInfoIntfc);
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// 列車種別
        /// </summary>
        private void MainMenuItem_SettingTrainType_Click(object sender, EventArgs e)
        {
            // Train type changes only affect drawing here, so on OK only the picture box is
            // repainted.
            DialogResult dR = this.dgInfoIntfc.OnModifyTrainSetting();

            if (dR != DialogResult.OK)
            {
                return;
            }

            this.DiagramPictureBox.Refresh();
        }

        /// <summary>
        /// ダイヤグラムの設定
        /// </summary>
        private void MainMenuItem_SettingDiagram_Click(object sender, EventArgs e)
        {
            // Diagram setting holds StartHour and EndHour, so on OK the picture box is resized and
            // the frame rebuilt before repainting.
            DialogResult dR = this.dgInfoIntfc.OnModifyDiagramSetting();
            if (dR == DialogResult.OK)
            {
                this.UpdatePictureBoxSize();
                float fTopY = this.panel1.VerticalScroll.Value;
                List<DiagramInfo.LineInfo> lineList = dgInfoIntfc.GetLineInfoList();
                // With no lines the resize has already returned early and the frame is left as it
                // was.
                if (lineList.Count == 0) return;
                int nStationCount = dgInfoIntfc.GetStationCountForThisLineID(lineList.Count - 1);
                dgPctIntfc.InitializeDiagramFrame(DiagramPictureBox.Width, DiagramPictureBox.Height,
                    dgInfoIntfc, lineList, fTopY, true, true,
                    false, null, 0, lineList.Count - 1, 0, nStationCount - 1,
                    dgInfoIntfc.dgSetting, dgInfoIntfc.ATrnInfo, dgInfoIntfc.dgSetting.StartHour, dgInfoIntfc.dgSetting.EndHour);

                this.DiagramPictureBox.Refresh();
            }
        }

        /// <summary>
        /// 路線の自動列車追加の設定
        /// </summary>
        private void MainMenuItem_AutoTrainLine_Click(object sender, EventArgs e)
        {
            // Automatic train addition settings for lines and for trains are edited in the shared
            // data; nothing is redrawn here.
            this.dgInfoIntfc.OnModifyAutoLineSetting();
        }

        /// <summary>
        /// 列車の自動列車追加の設定
        /// </summary>
        private void MainMenuItem_AutoTrainTrain_Click(object sender, EventArgs e)
        {
            this.dgInfoIntfc.OnModifyAutoTrainSetting();
        }

        /// <summary>
        /// バージョン情報
        /// </summary>
        private void MainMenuItem_HelpAbout_Click(object sender, EventArgs e)
        {
            // Modal version dialog.
            FormVersion formVer = new FormVersion();
            formVer.ShowDialog();
        }

        /// <summary>
        /// メニュー項目が選択されたとき
        /// </summary>
        private void menuStrip1_MenuActivate(object sender, EventArgs e)
        {
            // Items whose state depends on the document; funcLibIntfc.MainMenuActivate receives
            // them with the menu strip and tab control and decides their state from those and the
            // flags below. Items not in the list, such as New, Open, Close and the settings menus,
            // are not handed over.
            List<ToolStripMenuItem> emRec = new List<ToolStripMenuItem>();
            emRec.Add(this.MainMenuItem_FileSave);
            emRec.Add(this.MainMenuItem_FileSaveAs);
            emRec.Add(this.MainMenuItem_PrintPreview);
            emRec.Add(this.MainMenuItem_Print);
            emRec.Add(this.MainMenuItem_EditTrain);
            emRec.Add(this.MainMenuItem_EditTrainAdd);
            emRec.Add(this.MainMenuItem_EditTrainDelete);
            emRec.Add(this.MainMenuItem_EditTrainDeleteAllDownTrains);
            emRec.Add(this.MainMenuItem_EditTrainDeleteAllUpTrains);
            emRec.Add(this.MainMenuItem_EditTrainModify);
            emRec.Add(this.MainMenuItem_EditTrainSort);
            emRec.Add(this.MainMenuItem_EditTrainToOther);
            emRec.Add(this.MainMenuItem_EditTrainModifyAll);
            emRec.Add(this.MainMenuItem_EditTrainCount);
            emRec.Add(this.MainMenuItem_EditTime);
            emRec.Add(this.MainMenuItem_EditCarManagement);
            emRec.Add(this.MainMenuItem_EditSplitMerge);
            emRec.Add(this.MainMenuItem_EditDiagram);
            emRec.Add(this.MainMenuItem_ViewTrainSplitMerge);
            emRec.Add(this.MainMenuItem_ViewTrainOperation);
            emRec.Add(this.MainMenuItem_AnalyzeIndivisually);
            emRec.Add(this.MainMenuItem_AnalyzeTotally);

            // True when the shared data has no station names at all.
            bool emptyStationNames = dgInfoIntfc.GetAllStationNames().Count == 0;

            funcLibIntfc.MainMenuActivate(this.menuStrip1, this.tabControl1, emRec,
                emptyStationNames, dgInfoIntfc.Modified);
        }

        #endregion

        #region ダイヤグラムピクチャーボックスのコンテキストメニューのハンドルメソッド
        /// <summary>
        /// ダイヤグラムのコンテキストメニュー[時刻設定]
        /// </summary>
        private void contextMenuItem_StationTimeSetting_Click(object sender, EventArgs e)
        {
            // Edits the stop time from the diagram; nothing else happens unless it returns true.
            bool b = this.dgPctIntfc.OnModifyStopTime();
            if (b)
            {
				// Only the selected trains' temporary info is updated, not the whole set, then
				// Modified is set here and the grids get the same trains.
				List<DiagramInfo.TrainItem> trains = this.dgPctIntfc.DDrawingInfo.GetSelectedTrainsList();
				this.tempDgInfoIntfc.UpdateTempDiagramInfoForTheseTrains(trains);
                dgInfoIntfc.Modified = true;
				m_DgGrid_MyGridView.OnModifyStopTimeOnDiagram(trains, dgInfoIntfc, tempDgInfoIntfc);
            }
        }

        /// <summary>
        /// ダイヤグラムのコンテキストメニュー[配線図]
        /// </summary>
        private void contextMenuItem_StationStationDrawing_Click(object sender, EventArgs e)
        {
            // Name and drawing path of the selected station are read from the drawing info and
            // passed to the shared data.
            string sName = this.dgPctIntfc.DDrawingInfo.GetSelectedStationName();
            string sDrawingPath = this.dgPctIntfc.DDrawingInfo.GetSelectedStationDrawingPath();
            dgInfoIntfc.OnConfirmStationDrawing(sName, sDrawingPath);
        }

        /// <summary>
        /// ダイヤグラムのコンテキストメニュー[削除]
        /// </summary>
        private void contextMenuItem_StationDelete_Click(object sender, EventArgs e)
        {
            // Grids are updated with the selected trains only when deleting stops on the diagram
            // succeeded.
            bool b = this.dgPctIntfc.OnDeleteStops();
            if (b)
            {
                List<DiagramInfo.TrainItem> trains = this.dgPctIntfc.DDrawingInfo.GetSelectedTrainsList();
                m_DgGrid_MyGridView.OnDeleteStopsOnDiagram(trains, dgInfoIntfc, tempDgInfoIntfc);
            }

        }

        /// <summary>
        /// ダイヤグラムのコンテキストメニュー[上下]
        /// </summary>
        private void contextMenuItem_TrainViewBoth_Click(object sender, EventArgs e)
        {
            // Display filter for the diagram: both directions, down only, up only, or only
            // selected trains, each kept by the picture box helper.
            this.dgPctIntfc.OnViewBothTrains();
        }

        /// <summary>
        /// ダイヤグラムのコンテキストメニュー[下りのみ]
        /// </summary>
        private void contextMenuItem_TrainViewDown_Click(object sender, EventArgs e)
        {
            this.dgPctIntfc.OnViewDownTrains();
        }

        /// <summary>
        /// ダイヤグラムのコンテキストメニュー[上りのみ]
        /// </summary>
        private void contextMenuItem_TrainViewUp_Click(object sender, EventArgs e)
        {
            this.dgPctIntfc.OnViewUpTrains();
        }

        /// <summary>
        /// ダイヤグラムのコンテキストメニュー[選択中の列車のみ]
        /// </summary>
        private void contextMenuItem_TrainViewSelected_Click(object sender, EventArgs e)
        {
            this.dgPctIntfc.OnViewSelectedTrains();
        }

        /// <summary>
        /// ダイヤグラムのコンテキストメニュー[全選択]
        /// </summary>
        private void contextMenuItem_TrainSelectAllStations_Click(object sender, EventArgs e)
        {
            // The line count from the shared data sets the range of stations selected.
            this.dgPctIntfc.OnSelectAllStations(this.dgInfoIntfc.GetLineCount());
        }

        /// <summary>
        /// ダイヤグラムのコンテキストメニュー[時刻確認]
        /// </summary>
        private void contextMenuItem_TrainConfirmTime_Click(object sender, EventArgs e)
        {
            dgPctIntfc.DDrawingInfo.ClearAllBoolValues();
            // Uses the first selected train (index 0); OnConfirmTime also receives the picture
            // box.
            DiagramInfo.TrainItem train = dgPctIntfc.DDrawingInfo.GetSelectedTrain(0);
            m_DgGrid_MyGridView.OnConfirmTime(this.DiagramPictureBox, train, dgInfoIntfc);
        }

        /// <summary>
        /// ダイヤグラムのコンテキストメニュー[他線へ直通]
        /// </summary>
        private void contextMenuItem_TrainToOthers_Click(object sender, EventArgs e)
        {
            dgPctIntfc.DDrawingInfo.ClearAllBoolValues();
            List<DiagramInfo.TrainItem> trains = this.dgPctIntfc.DDrawingInfo.GetSelectedTrainsList();
            // On success the diagram is repainted; the selection is kept, unlike delete and merge.
            if (m_DgGrid_MyGridView.ModifyToOtherTrainsOnDiagram(trains, dgInfoIntfc))
            {
                this.DiagramPictureBox.Refresh();
            }
        }

        /// <summary>
        /// ダイヤグラムのコンテキストメニュー[削除]
        /// </summary>
        private void contextMenuItem_TrainDelete_Click(object sender, EventArgs e)
        {
            dgPctIntfc.DDrawingInfo.ClearAllBoolValues();
            List<DiagramInfo.TrainItem> trains = this.dgPctIntfc.DDrawingInfo.GetSelectedTrainsList();
            // After a successful delete the selection is cleared before repainting so no deleted
            // train stays selected.
            if (m_DgGrid_MyGridView.DeleteTrainsOnDiagram(trains, dgInfoIntfc))
            {
                this.dgPctIntfc.DDrawingInfo.ClearSelections();
                this.DiagramPictureBox.Refresh();
            }
        }

        /// <summary>
        /// ダイヤグラムのコンテキストメニューより[合成]が選ばれたとき
        /// </summary>
        private void contextMenuItem_TrainMerge_Click(object sender, EventArgs e)
        {
            dgPctIntfc.DDrawingInfo.ClearAllBoolValues();
            List<DiagramInfo.TrainItem> trains = this.dgPctIntfc.DDrawingInfo.GetSelectedTrainsList();
            // Same steps as the diagram branch of the main menu Merge command, without the
            // temporary info reinitialization.
            if (m_DgGrid_MyGridView.OnMergeTrainsOnDiagram(trains, dgInfoIntfc))
            {
                this.dgPctIntfc.DDrawingInfo.ClearSelections();
                this.DiagramPictureBox.Refresh();
            }
        }

        /// <summary>
        /// ダイヤグラムのコンテキストメニュー[交差分析]
        /// </summary>
        private void contextMenuItem_TrainCrossingAnalysis_Click(object sender, EventArgs e)
        {
            dgPctIntfc.DDrawingInfo.ClearAllBoolValues();
            List<DiagramInfo.TrainItem> trains = this.dgPctIntfc.DDrawingInfo.GetSelectedTrainsList();
            // The selected trains are passed as they are, whatever their number.
            this.trAnalysisIntfc.OnTrainCrossingAnalysisForTwoTrains(trains);
        }

        /// <summary>
        /// [追加]
        /// </summary>
        private void contextMenuItem_CarMngmtAdd_Click(object sender, EventArgs e)
        {
            // Here ClearAllBoolValues runs only after a successful add, just before the repaint.
            List<DiagramInfo.TrainItem> trains = this.dgPctIntfc.DDrawingInfo.GetSelectedTrainsList();
            if (this.dgInfoIntfc.OnAddCarMgmtContextMenu(trains))
            {
                this.dgPctIntfc.DDrawingInfo.ClearAllBoolValues();
                this.DiagramPictureBox.Refresh();
            }
        }

        /// <summary>
        /// コンテキストメニューの[分割/併合]
        /// </summary>
        private void contextMenuItem_SplitMerge_Click(object sender, EventArgs e)
        {
            // Same call as the diagram branch of the main menu Split/Merge command.
            List<DiagramInfo.TrainItem> trains = this.dgPctIntfc.DDrawingInfo.GetSelectedTrainsList();
            if (this.dgInfoIntfc.OnEditTrainSplitMergeFromDiagram(trains))
            {
                this.DiagramPictureBox.Refresh();
            }
        }

        /// <summary>
        /// コンテキストメニュー開いたとき（コンテキストメニュー拡張機能）
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Context items whose state depends on the selection; the view direction items and car
            // management Add are not in the list.
            List<ToolStripMenuItem> emRec = new List<ToolStripMenuItem>();
            emRec.Add(this.contextMenuItem_Station);
            emRec.Add(this.contextMenuItem_StationTimeSetting);
            emRec.Add(this.contextMenuItem_StationStationDrawing);
            emRec.Add(this.contextMenuItem_TrainSelectAllStations);
            emRec.Add(this.contextMenuItem_TrainViewSelected);
            emRec.Add(this.contextMenuItem_TrainDelete);
            emRec.Add(this.contextMenuItem_TrainMerge);
            emRec.Add(this.contextMenuItem_TrainCrossingAnalysis);
            emRec.Add(this.contextMenuItem_TrainConfirmTime);
            emRec.Add(this.contextMenuItem_CarMngmt);
            emRec.Add(this.contextMenuItem_TrainToOthers);
            emRec.Add(this.contextMenuItem_SplitMerge);

            // Selected station and train counts on the diagram decide, in
            // funcLibIntfc.ContextMenuOpening, which listed items apply.
            int nSelectedStationCount = this.dgPctIntfc.DDrawingInfo.GetSelectedStationCount();
            int nSelectedTrainCount = this.dgPctIntfc.DDrawingInfo.GetSelectedTrainCount();

            this.funcLibIntfc.ContextMenuOpening(nSelectedStationCount, nSelectedTrainCount, emRec);
        }
        #endregion

        #region それ以外のメソッド
        /// <summary>
        /// タブコントロールのインデックスが変わったとき
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Pending grid text edits are cleared before switching tabs, then focus or diagram
            // entry follows the new tab.
            m_DgGrid_MyGridView.ClearTextMofificationOnGridViews();
            switch (this.tabControl1.SelectedIndex)
            {
                case (int)TabPageName.Time_Down:
                    this.ActiveControl = this.MyDiagramGridViewDown;
                    break;
                case (int)TabPageName.Time_Up:
                    this.ActiveControl = this.MyDiagramGridViewUp;
                    break;
                case (int)TabPageName.Diagram:
                    // Entering the diagram tab lets the picture box helper prepare its state; an
                    // index outside the three cases does nothing.
                    dgPctIntfc.OnGoIntoDiagram();
                    break;
            }
        }
        #endregion

        #region ダイヤグラムピクチャーボックスのハンドルメソッド
        /// <summary>
        /// ダイヤグラムピクチャーボックスを描画するとき
        /// </summary>
        private void DiagramPictureBox_Paint(object sender, PaintEventArgs e)
        {
            // With no lines nothing is drawn; the station range is recomputed from the last line
            // on each paint.
            List<DiagramInfo.LineInfo> lineList = dgInfoIntfc.GetLineInfoList();
            if (lineList.Count == 0) return;
            int nStationCount = dgInfoIntfc.GetStationCountForThisLineID(lineList.Count - 1);
            float fTopY = this.panel1.VerticalScroll.Value;

            // The Checked states of the automatic train addition and time view menu items select
            // drawing modes for this paint.
            dgPctIntfc.OnUpdateDiagramPictBox(
                this.MainMenuItem_EditDiagramAutomaticTrainAddition.Checked, this.MainMenuItem_EditDiagramTimeView.Checked,
                dgInfoIntfc, dgInfoIntfc.ATrnInfo, fTopY, e.Graphics, true, 0, 0, lineList.Count - 1, nStationCount - 1);
        }

        /// <summary>
        /// タブコントロールでキーが押されたとき
        /// </summary>
        private void tabControl1_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl and Shift states are kept in the drawing info until the matching KeyUp and are
            // read there for selection behavior.
            if (e.KeyCode == Keys.ControlKey)
            {
                this.dgPctIntfc.DDrawingInfo.IsControlKeyPushing = true;
            }
            if (e.KeyCode == Keys.ShiftKey)
            {
                this.dgPctIntfc.DDrawingInfo.IsShiftKeyPushing = true;
            }

            if (this.tabControl1.SelectedIndex == (int)TabPageName.Diagram)
            {
                // On the diagram tab each key press is handled by the picture box helper, then the
                // grids are updated with the selected trains' times.
                this.dgPctIntfc.OnKeyDown(e, this.MainMenuItem_EditDiagramTimeView.Checked, dgInfoIntfc);
                List<DiagramInfo.TrainItem> trains = dgPctIntfc.DDrawingInfo.GetSelectedTrainsList();
                m_DgGrid_MyGridView.OnModifyTrainTimeOnDiagram(trains, dgInfoIntfc);
            }
        }

        /// <summary>
        /// タブコントロールでキーが放されたとき
        /// </summary>
        private void tabControl1_KeyUp(object sender, KeyEventArgs e)
        {
            // Clears the modifier flags set in tabControl1_KeyDown.
            if (e.KeyCode == Keys.ControlKey)
            {
                this.dgPctIntfc.DDrawingInfo.IsControlKeyPushing = false;
            }
            if (e.KeyCode == Keys.ShiftKey)
            {
                this.dgPctIntfc.DDrawingInfo.IsShiftKeyPushing = false;
            }

            if (this.tabControl1.SelectedIndex == (int)TabPageName.Diagram)
            {
                this.dgPctIntfc.OnKeyUp(e, dgInfoIntfc);
            }
        }

        /// <summary>
        /// フォームを閉じるとき
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Same prompt as New and Open; answering No sets Cancel so the form stays open, and
            // Yes closes without saving.
            if (dgInfoIntfc.Modified)
            {
                MultiLanguage.MultiLanguageInterface mLIntfc = new MultiLanguage.MultiLanguageInterface();
                System.Globalization.CultureInfo cInfo = System.Globalization.CultureInfo.CurrentCulture;

                string sPrompt = mLIntfc.Get_DeleteAllContentsConfirmation(cInfo);
                string sTitle = mLIntfc.Get_DeleteDataTitle(cInfo);
                if (MessageBox.Show(sPrompt, sTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// ダイヤグラムピクチャーボックスでマウスが押されたとき
        /// </summary>
        private void DiagramPictureBox_MouseDown(object sender, MouseEventArgs e)
        {
            // Focus moves to the tab control first so following key presses reach
            // tabControl1_KeyDown and KeyUp.
            this.tabControl1.Focus();
            // The context menu is passed in so the picture box helper can show it on the
            // appropriate click.
            this.dgPctIntfc.OnMouseDown(this.contextMenuStrip1, e, dgInfoIntfc);
        }

        /// <summary>
        /// ダイヤグラムピクチャーボックスでマウスが動いたとき
        /// </summary>
        private void DiagramPictureBox_MouseMove(object sender, MouseEventArgs e)
        {
            // Passes both menu check states and ATrnInfo, as Paint does, so hover behavior follows
            // the same modes.
            this.dgPctIntfc.OnMouseMove(this.MainMenuItem_EditDiagramAutomaticTrainAddition.Checked,
                this.MainMenuItem_EditDiagramTimeView.Checked, e, dgInfoIntfc.ATrnInfo, dgInfoIntfc);
        }

        /// <summary>
        /// ダイヤグラムピクチャーボックスでマウスが放されたとき
        /// </summary>
        private void DiagramPictureBox_MouseUp(object sender, MouseEventArgs e)
        {
            // OnMouseUp reports through the two flags whether trains were added or changed and
            // whether the selection changed.
            bool b_add = false, b_select = false;
            this.dgPctIntfc.OnMouseUp(e, dgInfoIntfc, ref b_add, ref b_select);
            List<DiagramInfo.TrainItem> trains = this.dgPctIntfc.DDrawingInfo.GetSelectedTrainsList();

            // A change takes precedence: if both flags are set the grids get the new times and the
            // selection is not mirrored separately.
            if (b_add)
            {
                m_DgGrid_MyGridView.OnModifyTrainTimeOnDiagram(trains, dgInfoIntfc);
            }
            else if (b_select)
            {
                m_DgGrid_MyGridView.SelectTrainsOnDiagram(trains, dgInfoIntfc);
            }
        }

        /// <summary>
        /// ダイヤグラムピクチャーボックスでマウスがダブルクリックされたとき
        /// </summary>
        private void DiagramPictureBox_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Only the left button is handled; a double click that finds no train returns null and
            // the grids are left alone.
            if (e.Button == MouseButtons.Left)
            {
                DiagramInfo.TrainItem train = this.dgPctIntfc.OnLeftMouseDoubleClick(
                    this.MainMenuItem_EditDiagramAutomaticTrainAddition.Checked, e.X, e.Y, dgInfoIntfc);
                if (train != null)
                {
                    m_DgGrid_MyGridView.OnLeftMouseDoubleClick(train, dgInfoIntfc);
                }
            }
        }
        #endregion

        #region 印刷関係の動作メソッド
        /// <summary>
        /// プリントドキュメント1を印刷ページに表示するとき
        /// </summary>
        private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // Each page of printDocument1 is drawn by the printing helper from ATrnInfo and the
            // page arguments.
            this.prtIntfc.OnPrintPage(dgInfoIntfc.ATrnInfo, e);
        }
        #endregion

        #region フォームの初期化
        /// <summary>
        /// フォームの読み込みが完了したとき
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            // Captions are set at load time, after the designer has created every item.
            this.Text = GetFormHeaderText();	// 顯示標題

            this.InitializeMainMenu();
            this.InitializeContextMenu();
            this.InitializeGridViewLanguage();

            // Grid setup runs last, after the tab and menu captions are in place.
            this.m_DgGrid_MyGridView.Initialize();
        }
        #endregion

        /// <summary>
        /// Deletes the selected train in the grid of the current timetable tab; the diagram tab
        /// does nothing.
        /// </summary>
        private void MainMenuItem_EditTrainDeleteSelectedItem_Click(object sender, EventArgs e)
        {
            switch (this.tabControl1.SelectedIndex)
            {
                case (int)TabPageName.Time_Down:
                    // Temporary info is reinitialized only when a train was actually deleted;
                    // focus goes back to the grid either way.
                    if (this.m_DgGrid_MyGridView.OnDeleteSelectedTrain(true, dgInfoIntfc))
                    {
                        this.tempDgInfoIntfc.InitializeTempDiagramInfo();
                    }
                    this.ActiveControl = this.MyDiagramGridViewDown;
                    break;
                case (int)TabPageName.Time_Up:
                    if (this.m_DgGrid_MyGridView.OnDeleteSelectedTrain(false, dgInfoIntfc))
                    {
                        this.tempDgInfoIntfc.InitializeTempDiagramInfo();
                    }
                    this.ActiveControl = this.MyDiagramGridViewUp;
                    break;
            }
        }

        /// <summary>
        /// Acts only while the down timetable tab is selected, even though the command names its
        /// direction.
        /// </summary>
        private void MainMenuItem_EditTrainDeleteAllDownTrains_Click(object sender, EventArgs e)
        {
            if (this.tabControl1.SelectedIndex == (int)TabPageName.Time_Down)
            {
                m_DgGrid_MyGridView.OnDeleteAllDownTrains(this.dgInfoIntfc);
            }
        }

        /// <summary>
        /// Acts only while the up timetable tab is selected.
        /// </summary>
        private void MainMenuItem_EditTrainDeleteAllUpTrains_Click(object sender, EventArgs e)
        {
            if (this.tabControl1.SelectedIndex == (int)TabPageName.Time_Up)
            {
                m_DgGrid_MyGridView.OnDeleteAllUpTrains(this.dgInfoIntfc);
            }
        }

        /// <summary>
        /// Both car management commands repaint the diagram only when the shared data reports a
        /// change.
        /// </summary>
        private void MainMenuItem_EditCarManagementAllItems_Click(object sender, EventArgs e)
        {
            bool b = this.dgInfoIntfc.OnModifyCarManagementInfo();

            if (b) this.DiagramPictureBox.Refresh();
        }

        private void MainMenuItem_EditCarManagementTrainsConnections_Click(object sender, EventArgs e)
        {
            bool b = this.dgInfoIntfc.OnModifyCarManagementInfoByTrainConnections();

            if (b) this.DiagramPictureBox.Refresh();
        }

        #region データグリッドビューのハンドルメソッド
        /// <summary>
        /// Timetable grid events are forwarded with the direction flag; the bool result of
        /// OnCellEndEdit is not used here.
        /// </summary>
        private void MyDiagramGridViewDown_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            OnCellEndEdit(true, e.ColumnIndex, e.RowIndex);
        }

        /// <summary>
        /// Key handling before the grid processes the key, with true for the down grid and false
        /// for the up grid.
        /// </summary>
        private void MyDiagramGridViewDown_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            m_DgGrid_MyGridView.OnPreviewKeyDown(true, e.KeyData);
        }

        private void MyDiagramGridViewUp_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            m_DgGrid_MyGridView.OnPreviewKeyDown(false, e.KeyData);
        }

        private void MyDiagramGridViewUp_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            OnCellEndEdit(false, e.ColumnIndex, e.RowIndex);
        }

        /// <summary>
        /// 表内の値の編集が終わったとき
        /// </summary>
        /// <param name="bIsDown">下り表ならtrue。上り表ならfalse。</param>
        /// <param name="nCol">値を編集した列の列インデックス</param>
        /// <param name="nRow">値を編集した行の行インデックス</param>
        /// <return>設定が入っていたらtrue、なかったらfalse。</return>
        private bool OnCellEndEdit(bool bIsDown, int nCol, int nRow)
        {
            // Check state of the automatic complement menu item, passed on so the data layer may
            // fill neighboring times.
            bool b_auto = this.MainMenuItem_EditTimeAutomaticComplement.Checked;
            // -1 and the defaults below are placeholders that GetThisCellInfo overwrites when the
            // cell maps to a train and location.
            int nTrainID = -1, nLocID = -1;
            string sNum = "";
            bool bFlg = true;
            // Turns the grid column and row into a train ID, location ID and the two extra values;
            // a cell with no such mapping (e.g. a header) returns false and nothing is changed.
            if (!m_DgGrid_MyGridView.GetThisCellInfo(bIsDown, nCol, nRow, ref nTrainID, ref nLocID, ref sNum, ref bFlg))
            {
                return false;
            }

            // The text that was entered in the cell, read from the grid of this direction.
            string sD = m_DgGrid_MyGridView.GetDirtyValue(bIsDown);
            // The shared data is updated first; the temporary info and grid below are rebuilt from
            // it, so the order matters.
            dgInfoIntfc.OnModifyTime_MyDataGridView(bIsDown,
                b_auto, nTrainID, nLocID, sNum, bFlg, sD, m_DgGrid_MyGridView.GetMyDataGridView(bIsDown));

            // Only the edited train's temporary info is refreshed, not the whole set.
            this.tempDgInfoIntfc.UpdateTempDiagramInfoForThisTrain(bIsDown, nTrainID);

            // The grid redraws the edited train from the updated data; the diagram picture box is
            // not refreshed here.
            m_DgGrid_MyGridView.OnModifyTime(bIsDown, nTrainID, dgInfoIntfc);
            return true;
        }
        #endregion
    }
}
