namespace Sujitaro
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.MainMenuItem_File = new System.Windows.Forms.ToolStripMenuItem();
            this.MainMenuItem_FileNew = new System.Windows.Forms.ToolStripMenuItem();
            this.MainMenuItem_FileOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.MainMenuItem_FileSave = new System.Windows.Forms.ToolStripMenuItem();
            this.MainMenuItem_FileSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.MainMenuItem_PrintPreview = new System.Windows.Forms.ToolStripMenuItem();
            this.MainMenuItem_Print = new System.Windows.Forms.ToolStripMenuItem();
            this.MainMenuItem_FileClose = new System.Windows.Forms.ToolStripMenuItem();
            this.MainMenuItem_Edit = new System.Windows.Forms.ToolStripMenuItem();
            this.MainMenuItem_EditLine = new System.Windows.Forms.ToolStripMenuItem();
            this.MainMenuItem_EditStation = new System.Windows.Forms.ToolStripMenuItem();
            this.MainMenuItem_EditTrain = new System.Windows.Forms.ToolStripMenuItem();
            this.MainMenuItem_EditTrainAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.MainMenuItem_EditTrainDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.MainMenuItem_EditTrainDeleteSelectedItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MainMenuItem_EditTrainDeleteAllDownTrains = new System.Windows.Forms.ToolStripMenuItem();
            this.MainMenuItem_EditTrainDeleteAllUpTrains = new System.Windows.Forms.ToolStripMenuItem();
            this.MainMenuItem_EditTrainModify = new System.Windows.Forms.ToolStripMenuItem();
            this.MainMenuItem_EditTrainMerge = new System.Windows.Forms.ToolStripMenuItem();
            this.MainMenuItem_EditTrainToOther = new System.Windows.Forms.ToolStripMenuItem();
            this.MainMenuItem_EditTrainSort = new System.Windows.Forms.ToolStripMenuItem();
            this.MainMenuItem_EditTrainSortForward = new System.Windows.Forms.ToolStripMenuItem();
            this.MainMenuItem_EditTrainSortBackward = new System.Windows.Forms.ToolStripMenuItem();
            this.MainMenuItem_EditTrainSortModifyAll = new System.Windows.Forms.ToolStripMenuItem();
            this.MainMenuItem_EditTrainSortModifyAllOnEachTrain = new System.Windows.Forms.ToolStripMenuItem();
            this.MainMenuItem_EditTrainSortModifyAllOnEachStation = new System.Windows.Forms.ToolStripMenuItem();
            this.MainMenuItem_EditTrainModifyAll = new System.Windows.Forms.ToolStripMenuItem();
            this.MainMenuItem_EditTrainModifyAllTrainNumber = new System.Windows.Forms.ToolStripMenuItem();
            this.MainMenuItem_EditTrainModifyAllPatternDiagram = new System.Windows.Forms.ToolStripMenuItem();
            this.MainMenuItem_EditTrainModifyAllCSVImport = new System.Windows.Forms.ToolStripMenuItem();
            this.MainMenuItem_EditTrainCount = new System.Windows.Forms.ToolStripMenuItem();
            this.MainMenuItem_EditTime = new System.Windows.Forms.ToolStripMenuItem();
            this.MainMenuItem_EditTimeStopPass = new System.Windows.Forms.ToolStripMenuItem();
            this.MainMenuItem_EditTimeStopPassNormalStop = new System.Windows.Forms.ToolStripMenuItem();
            this.MainMenuItem_EditTimeStopPassOperationalStop = new System.Windows.Forms.ToolStripMenuItem();
            this.MainMenuItem_EditTimeStopPassPassage = new System.Windows.Forms.ToolStripMenuItem();
            this.MainMenuItem_EditTimeStopPassClearPassageTime = new System.Windows.Forms.ToolStripMenuItem();
            this.MainMenuItem_EditTimeCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.MainMenuItem_EditTimePaste = new System.Windows.Forms.ToolStripMenuItem();
            this.MainMenuItem_EditTimeDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.MainMenuItem_EditTimeModifyAll = new System.Windows.Forms.ToolStripMenuItem();
            this.MainMenuItem_EditTimeAutomaticComplement = new System.Windows.Forms.ToolStripMenuItem();
            this.MainMenuItem_EditDiagram = new System.Windows.Forms.ToolStripMenuItem();
            this.MainMenuItem_EditDiagramTimeView = new System.Windows.Forms.ToolStripMenuItem();
            this.MainMenuItem_EditDiagramAutomaticTrainAddition = new System.Windows.Forms.ToolStripMenuItem();
            this.MainMenuItem_EditCarManagement = new System.Windows.Forms.ToolStripMenuItem();
            this.MainMenuItem_EditCarManagementTrainsConnections = new System.Windows.Forms.ToolStripMenuItem();
            this.MainMenuItem_EditCarManagementAllItems = new System.Windows.Forms.ToolStripMenuItem();
            this.MainMenuItem_EditSplitMerge = new System.Windows.Forms.ToolStripMenuItem();
            this.MainMenuItem_View = new System.Windows.Forms.ToolStripMenuItem();
            this.MainMenuItem_ViewTrainSplitMerge = new System.Windows.Forms.ToolStripMenuItem();
            this.MainMenuItem_ViewTrainOperation = new System.Windows.Forms.ToolStripMenuItem();
            this.MainMenuItem_Analyze = new System.Windows.Forms.ToolStripMenuItem();
            this.MainMenuItem_AnalyzeIndivisually = new System.Windows.Forms.ToolStripMenuItem();
            this.MainMenuItem_AnalyzeIndivisuallyTrainCrossing = new System.Windows.Forms.ToolStripMenuItem();
            this.MainMenuItem_AnalyzeIndivisuallyCrowdedTime = new System.Windows.Forms.ToolStripMenuItem();
            this.MainMenuItem_AnalyzeIndivisuallySpecialTrain = new System.Windows.Forms.ToolStripMenuItem();
            this.MainMenuItem_AnalyzeIndivisuallyTrip = new System.Windows.Forms.ToolStripMenuItem();
            this.MainMenuItem_AnalyzeIndivisuallyTripChanceSpeed = new System.Windows.Forms.ToolStripMenuItem();
            this.MainMenuItem_AnalyzeIndivisuallyStopTime = new System.Windows.Forms.ToolStripMenuItem();
            this.MainMenuItem_AnalyzeTotally = new System.Windows.Forms.ToolStripMenuItem();
            this.MainMenuItem_AnalyzeTotalTotal = new System.Windows.Forms.ToolStripMenuItem();
            this.MainMenuItem_Setting = new System.Windows.Forms.ToolStripMenuItem();
            this.MainMenuItem_SettingTimeTable = new System.Windows.Forms.ToolStripMenuItem();
            this.MainMenuItem_SettingTrainType = new System.Windows.Forms.ToolStripMenuItem();
            this.MainMenuItem_SettingDiagram = new System.Windows.Forms.ToolStripMenuItem();
            this.MainMenuItem_AutoTrain = new System.Windows.Forms.ToolStripMenuItem();
            this.MainMenuItem_AutoTrainLine = new System.Windows.Forms.ToolStripMenuItem();
            this.MainMenuItem_AutoTrainTrain = new System.Windows.Forms.ToolStripMenuItem();
            this.MainMenuItem_Help = new System.Windows.Forms.ToolStripMenuItem();
            this.MainMenuItem_HelpAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextMenuItem_Station = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuItem_StationTimeSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuItem_StationStationDrawing = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuItem_StationDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuItem_Train = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuItem_TrainView = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuItem_TrainViewBoth = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuItem_TrainViewDown = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuItem_TrainViewUp = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuItem_TrainViewSelected = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuItem_TrainSelectAllStations = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuItem_TrainConfirmTime = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuItem_TrainToOthers = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuItem_TrainDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuItem_TrainMerge = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuItem_TrainCrossingAnalysis = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuItem_CarMngmt = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuItem_CarMngmtAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuItem_SplitMerge = new System.Windows.Forms.ToolStripMenuItem();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.tabControl1 = new MyControls.CustomizableTabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.MyDiagramGridViewDown = new MyDataGridView.MyDataGridView();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.MyDiagramGridViewUp = new MyDataGridView.MyDataGridView();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.DiagramPictureBox = new System.Windows.Forms.PictureBox();
            this.menuStrip1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DiagramPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.GripMargin = new System.Windows.Forms.Padding(2, 2, 0, 2);
            this.menuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MainMenuItem_File,
            this.MainMenuItem_Edit,
            this.MainMenuItem_View,
            this.MainMenuItem_Analyze,
            this.MainMenuItem_Setting,
            this.MainMenuItem_Help});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Padding = new System.Windows.Forms.Padding(10, 3, 0, 3);
            this.menuStrip1.Size = new System.Drawing.Size(1028, 36);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            this.menuStrip1.MenuActivate += new System.EventHandler(this.menuStrip1_MenuActivate);
            // 
            // MainMenuItem_File
            // 
            this.MainMenuItem_File.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MainMenuItem_FileNew,
            this.MainMenuItem_FileOpen,
            this.MainMenuItem_FileSave,
            this.MainMenuItem_FileSaveAs,
            this.MainMenuItem_PrintPreview,
            this.MainMenuItem_Print,
            this.MainMenuItem_FileClose});
            this.MainMenuItem_File.Name = "MainMenuItem_File";
            this.MainMenuItem_File.Size = new System.Drawing.Size(98, 30);
            this.MainMenuItem_File.Text = "ファイル(&F)";
            // 
            // MainMenuItem_FileNew
            // 
            this.MainMenuItem_FileNew.Name = "MainMenuItem_FileNew";
            this.MainMenuItem_FileNew.Size = new System.Drawing.Size(279, 34);
            this.MainMenuItem_FileNew.Text = "新規(&N)";
            this.MainMenuItem_FileNew.Click += new System.EventHandler(this.MainMenuItem_FileNew_Click);
            // 
            // MainMenuItem_FileOpen
            // 
            this.MainMenuItem_FileOpen.Name = "MainMenuItem_FileOpen";
            this.MainMenuItem_FileOpen.Size = new System.Drawing.Size(279, 34);
            this.MainMenuItem_FileOpen.Text = "開く(&O)...";
            this.MainMenuItem_FileOpen.Click += new System.EventHandler(this.MainMenuItem_FileOpen_Click);
            // 
            // MainMenuItem_FileSave
            // 
            this.MainMenuItem_FileSave.Name = "MainMenuItem_FileSave";
            this.MainMenuItem_FileSave.Size = new System.Drawing.Size(279, 34);
            this.MainMenuItem_FileSave.Text = "上書き保存(&S)";
            this.MainMenuItem_FileSave.Click += new System.EventHandler(this.MainMenuItem_FileSave_Click);
            // 
            // MainMenuItem_FileSaveAs
            // 
            this.MainMenuItem_FileSaveAs.Name = "MainMenuItem_FileSaveAs";
            this.MainMenuItem_FileSaveAs.Size = new System.Drawing.Size(279, 34);
            this.MainMenuItem_FileSaveAs.Text = "名前を付けて保存(&A)...";
            this.MainMenuItem_FileSaveAs.Click += new System.EventHandler(this.MainMenuItem_FileSaveAs_Click);
            // 
            // MainMenuItem_PrintPreview
            // 
            this.MainMenuItem_PrintPreview.Name = "MainMenuItem_PrintPreview";
            this.MainMenuItem_PrintPreview.Size = new System.Drawing.Size(279, 34);
            this.MainMenuItem_PrintPreview.Text = "印刷プレビュー(&V)...";
            this.MainMenuItem_PrintPreview.Click += new System.EventHandler(this.MainMenuItem_PrintPreview_Click);
            // 
            // MainMenuItem_Print
            // 
            this.MainMenuItem_Print.Name = "MainMenuItem_Print";
            this.MainMenuItem_Print.Size = new System.Drawing.Size(279, 34);
            this.MainMenuItem_Print.Text = "印刷(&P)...";
            this.MainMenuItem_Print.Click += new System.EventHandler(this.MainMenuItem_Print_Click);
            // 
            // MainMenuItem_FileClose
            // 
            this.MainMenuItem_FileClose.Name = "MainMenuItem_FileClose";
            this.MainMenuItem_FileClose.Size = new System.Drawing.Size(279, 34);
            this.MainMenuItem_FileClose.Text = "閉じる(&C)";
            this.MainMenuItem_FileClose.Click += new System.EventHandler(this.MainMenuItem_FileClose_Click);
            // 
            // MainMenuItem_Edit
            // 
            this.MainMenuItem_Edit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MainMenuItem_EditLine,
            this.MainMenuItem_EditStation,
            this.MainMenuItem_EditTrain,
            this.MainMenuItem_EditTime,
            this.MainMenuItem_EditDiagram,
            this.MainMenuItem_EditCarManagement,
            this.MainMenuItem_EditSplitMerge});
            this.MainMenuItem_Edit.Name = "MainMenuItem_Edit";
            this.MainMenuItem_Edit.Size = new System.Drawing.Size(83, 30);
            this.MainMenuItem_Edit.Text = "編集(&E)";
            // 
            // MainMenuItem_EditLine
            // 
            this.MainMenuItem_EditLine.Name = "MainMenuItem_EditLine";
            this.MainMenuItem_EditLine.Size = new System.Drawing.Size(270, 34);
            this.MainMenuItem_EditLine.Text = "路線(&L)...";
            this.MainMenuItem_EditLine.Click += new System.EventHandler(this.MainMenuItem_EditLine_Click);
            // 
            // MainMenuItem_EditStation
            // 
            this.MainMenuItem_EditStation.Name = "MainMenuItem_EditStation";
            this.MainMenuItem_EditStation.Size = new System.Drawing.Size(270, 34);
            this.MainMenuItem_EditStation.Text = "駅(&S)...";
            this.MainMenuItem_EditStation.Click += new System.EventHandler(this.MainMenuItem_EditStation_Click);
            // 
            // MainMenuItem_EditTrain
            // 
            this.MainMenuItem_EditTrain.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MainMenuItem_EditTrainAdd,
            this.MainMenuItem_EditTrainDelete,
            this.MainMenuItem_EditTrainModify,
            this.MainMenuItem_EditTrainMerge,
            this.MainMenuItem_EditTrainToOther,
            this.MainMenuItem_EditTrainSort,
            this.MainMenuItem_EditTrainModifyAll,
            this.MainMenuItem_EditTrainCount});
            this.MainMenuItem_EditTrain.Name = "MainMenuItem_EditTrain";
            this.MainMenuItem_EditTrain.Size = new System.Drawing.Size(270, 34);
            this.MainMenuItem_EditTrain.Text = "列車(&T)";
            // 
            // MainMenuItem_EditTrainAdd
            // 
            this.MainMenuItem_EditTrainAdd.Name = "MainMenuItem_EditTrainAdd";
            this.MainMenuItem_EditTrainAdd.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.MainMenuItem_EditTrainAdd.Size = new System.Drawing.Size(236, 34);
            this.MainMenuItem_EditTrainAdd.Text = "追加(&A)";
            this.MainMenuItem_EditTrainAdd.Click += new System.EventHandler(this.MainMenuItem_EditTrainAdd_Click);
            // 
            // MainMenuItem_EditTrainDelete
            // 
            this.MainMenuItem_EditTrainDelete.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MainMenuItem_EditTrainDeleteSelectedItem,
            this.MainMenuItem_EditTrainDeleteAllDownTrains,
            this.MainMenuItem_EditTrainDeleteAllUpTrains});
            this.MainMenuItem_EditTrainDelete.Name = "MainMenuItem_EditTrainDelete";
            this.MainMenuItem_EditTrainDelete.Size = new System.Drawing.Size(236, 34);
            this.MainMenuItem_EditTrainDelete.Text = "削除(&D)";
            // 
            // MainMenuItem_EditTrainDeleteSelectedItem
            // 
            this.MainMenuItem_EditTrainDeleteSelectedItem.Name = "MainMenuItem_EditTrainDeleteSelectedItem";
            this.MainMenuItem_EditTrainDeleteSelectedItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D)));
            this.MainMenuItem_EditTrainDeleteSelectedItem.Size = new System.Drawing.Size(303, 34);
            this.MainMenuItem_EditTrainDeleteSelectedItem.Text = "選択中の要素(&S)";
            this.MainMenuItem_EditTrainDeleteSelectedItem.Click += new System.EventHandler(this.MainMenuItem_EditTrainDeleteSelectedItem_Click);
            // 
            // MainMenuItem_EditTrainDeleteAllDownTrains
            // 
            this.MainMenuItem_EditTrainDeleteAllDownTrains.Name = "MainMenuItem_EditTrainDeleteAllDownTrains";
            this.MainMenuItem_EditTrainDeleteAllDownTrains.Size = new System.Drawing.Size(303, 34);
            this.MainMenuItem_EditTrainDeleteAllDownTrains.Text = "全下り列車(&D)";
            this.MainMenuItem_EditTrainDeleteAllDownTrains.Click += new System.EventHandler(this.MainMenuItem_EditTrainDeleteAllDownTrains_Click);
            // 
            // MainMenuItem_EditTrainDeleteAllUpTrains
            // 
            this.MainMenuItem_EditTrainDeleteAllUpTrains.Name = "MainMenuItem_EditTrainDeleteAllUpTrains";
            this.MainMenuItem_EditTrainDeleteAllUpTrains.Size = new System.Drawing.Size(303, 34);
            this.MainMenuItem_EditTrainDeleteAllUpTrains.Text = "全上り列車(&U)";
            this.MainMenuItem_EditTrainDeleteAllUpTrains.Click += new System.EventHandler(this.MainMenuItem_EditTrainDeleteAllUpTrains_Click);
            // 
            // MainMenuItem_EditTrainModify
            // 
            this.MainMenuItem_EditTrainModify.Name = "MainMenuItem_EditTrainModify";
            this.MainMenuItem_EditTrainModify.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.T)));
            this.MainMenuItem_EditTrainModify.Size = new System.Drawing.Size(236, 34);
            this.MainMenuItem_EditTrainModify.Text = "変更(&M)";
            this.MainMenuItem_EditTrainModify.Click += new System.EventHandler(this.MainMenuItem_EditTrainModify_Click);
            // 
            // MainMenuItem_EditTrainMerge
            // 
            this.MainMenuItem_EditTrainMerge.Name = "MainMenuItem_EditTrainMerge";
            this.MainMenuItem_EditTrainMerge.Size = new System.Drawing.Size(236, 34);
            this.MainMenuItem_EditTrainMerge.Text = "合成(&G)...";
            this.MainMenuItem_EditTrainMerge.Click += new System.EventHandler(this.MainMenuItem_EditTrainMerge_Click);
            // 
            // MainMenuItem_EditTrainToOther
            // 
            this.MainMenuItem_EditTrainToOther.Name = "MainMenuItem_EditTrainToOther";
            this.MainMenuItem_EditTrainToOther.Size = new System.Drawing.Size(236, 34);
            this.MainMenuItem_EditTrainToOther.Text = "他線へ直通(&T)...";
            this.MainMenuItem_EditTrainToOther.Click += new System.EventHandler(this.MainMenuItem_EditTrainToOther_Click);
            // 
            // MainMenuItem_EditTrainSort
            // 
            this.MainMenuItem_EditTrainSort.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MainMenuItem_EditTrainSortForward,
            this.MainMenuItem_EditTrainSortBackward,
            this.MainMenuItem_EditTrainSortModifyAll});
            this.MainMenuItem_EditTrainSort.Name = "MainMenuItem_EditTrainSort";
            this.MainMenuItem_EditTrainSort.Size = new System.Drawing.Size(236, 34);
            this.MainMenuItem_EditTrainSort.Text = "並べ替え(&S)";
            // 
            // MainMenuItem_EditTrainSortForward
            // 
            this.MainMenuItem_EditTrainSortForward.Name = "MainMenuItem_EditTrainSortForward";
            this.MainMenuItem_EditTrainSortForward.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.Left)));
            this.MainMenuItem_EditTrainSortForward.Size = new System.Drawing.Size(322, 34);
            this.MainMenuItem_EditTrainSortForward.Text = "前へ(&F)";
            this.MainMenuItem_EditTrainSortForward.Click += new System.EventHandler(this.MainMenuItem_EditTrainSortForward_Click);
            // 
            // MainMenuItem_EditTrainSortBackward
            // 
            this.MainMenuItem_EditTrainSortBackward.Name = "MainMenuItem_EditTrainSortBackward";
            this.MainMenuItem_EditTrainSortBackward.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.Right)));
            this.MainMenuItem_EditTrainSortBackward.Size = new System.Drawing.Size(322, 34);
            this.MainMenuItem_EditTrainSortBackward.Text = "後ろへ(&B)";
            this.MainMenuItem_EditTrainSortBackward.Click += new System.EventHandler(this.MainMenuItem_EditTrainSortBackward_Click);
            // 
            // MainMenuItem_EditTrainSortModifyAll
            // 
            this.MainMenuItem_EditTrainSortModifyAll.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MainMenuItem_EditTrainSortModifyAllOnEachTrain,
            this.MainMenuItem_EditTrainSortModifyAllOnEachStation});
            this.MainMenuItem_EditTrainSortModifyAll.Name = "MainMenuItem_EditTrainSortModifyAll";
            this.MainMenuItem_EditTrainSortModifyAll.Size = new System.Drawing.Size(322, 34);
            this.MainMenuItem_EditTrainSortModifyAll.Text = "一括変更(&A)";
            // 
            // MainMenuItem_EditTrainSortModifyAllOnEachTrain
            // 
            this.MainMenuItem_EditTrainSortModifyAllOnEachTrain.Name = "MainMenuItem_EditTrainSortModifyAllOnEachTrain";
            this.MainMenuItem_EditTrainSortModifyAllOnEachTrain.Size = new System.Drawing.Size(207, 34);
            this.MainMenuItem_EditTrainSortModifyAllOnEachTrain.Text = "列車ごと(&T)...";
            this.MainMenuItem_EditTrainSortModifyAllOnEachTrain.Click += new System.EventHandler(this.MainMenuItem_EditTrainSortModifyAllOnEachTrain_Click);
            // 
            // MainMenuItem_EditTrainSortModifyAllOnEachStation
            // 
            this.MainMenuItem_EditTrainSortModifyAllOnEachStation.Name = "MainMenuItem_EditTrainSortModifyAllOnEachStation";
            this.MainMenuItem_EditTrainSortModifyAllOnEachStation.Size = new System.Drawing.Size(207, 34);
            this.MainMenuItem_EditTrainSortModifyAllOnEachStation.Text = "駅基準(&S)...";
            this.MainMenuItem_EditTrainSortModifyAllOnEachStation.Click += new System.EventHandler(this.MainMenuItem_EditTrainSortModifyAllOnEachStation_Click);
            // 
            // MainMenuItem_EditTrainModifyAll
            // 
            this.MainMenuItem_EditTrainModifyAll.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MainMenuItem_EditTrainModifyAllTrainNumber,
            this.MainMenuItem_EditTrainModifyAllPatternDiagram,
            this.MainMenuItem_EditTrainModifyAllCSVImport});
            this.MainMenuItem_EditTrainModifyAll.Name = "MainMenuItem_EditTrainModifyAll";
            this.MainMenuItem_EditTrainModifyAll.Size = new System.Drawing.Size(236, 34);
            this.MainMenuItem_EditTrainModifyAll.Text = "一括編集(&L)";
            // 
            // MainMenuItem_EditTrainModifyAllTrainNumber
            // 
            this.MainMenuItem_EditTrainModifyAllTrainNumber.Name = "MainMenuItem_EditTrainModifyAllTrainNumber";
            this.MainMenuItem_EditTrainModifyAllTrainNumber.Size = new System.Drawing.Size(244, 34);
            this.MainMenuItem_EditTrainModifyAllTrainNumber.Text = "列車番号(&N)...";
            this.MainMenuItem_EditTrainModifyAllTrainNumber.Click += new System.EventHandler(this.MainMenuItem_EditTrainModifyAllTrainNumber_Click);
            // 
            // MainMenuItem_EditTrainModifyAllPatternDiagram
            // 
            this.MainMenuItem_EditTrainModifyAllPatternDiagram.Name = "MainMenuItem_EditTrainModifyAllPatternDiagram";
            this.MainMenuItem_EditTrainModifyAllPatternDiagram.Size = new System.Drawing.Size(244, 34);
            this.MainMenuItem_EditTrainModifyAllPatternDiagram.Text = "パターンダイヤ(&P)...";
            this.MainMenuItem_EditTrainModifyAllPatternDiagram.Click += new System.EventHandler(this.MainMenuItem_EditTrainModifyAllPatternDiagram_Click);
            // 
            // MainMenuItem_EditTrainModifyAllCSVImport
            // 
            this.MainMenuItem_EditTrainModifyAllCSVImport.Name = "MainMenuItem_EditTrainModifyAllCSVImport";
            this.MainMenuItem_EditTrainModifyAllCSVImport.Size = new System.Drawing.Size(244, 34);
            this.MainMenuItem_EditTrainModifyAllCSVImport.Text = "CSVインポート(&C)...";
            this.MainMenuItem_EditTrainModifyAllCSVImport.Click += new System.EventHandler(this.MainMenuItem_EditTrainModifyAllCSVImport_Click);
            // 
            // MainMenuItem_EditTrainCount
            // 
            this.MainMenuItem_EditTrainCount.Name = "MainMenuItem_EditTrainCount";
            this.MainMenuItem_EditTrainCount.Size = new System.Drawing.Size(236, 34);
            this.MainMenuItem_EditTrainCount.Text = "カウント(&O)...";
            this.MainMenuItem_EditTrainCount.Click += new System.EventHandler(this.MainMenuItem_EditTrainCount_Click);
            // 
            // MainMenuItem_EditTime
            // 
            this.MainMenuItem_EditTime.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MainMenuItem_EditTimeStopPass,
            this.MainMenuItem_EditTimeCopy,
            this.MainMenuItem_EditTimePaste,
            this.MainMenuItem_EditTimeDelete,
            this.MainMenuItem_EditTimeModifyAll,
            this.MainMenuItem_EditTimeAutomaticComplement});
            this.MainMenuItem_EditTime.Name = "MainMenuItem_EditTime";
            this.MainMenuItem_EditTime.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.MainMenuItem_EditTime.Size = new System.Drawing.Size(270, 34);
            this.MainMenuItem_EditTime.Text = "時刻(&I)";
            // 
            // MainMenuItem_EditTimeStopPass
            // 
            this.MainMenuItem_EditTimeStopPass.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MainMenuItem_EditTimeStopPassNormalStop,
            this.MainMenuItem_EditTimeStopPassOperationalStop,
            this.MainMenuItem_EditTimeStopPassPassage,
            this.MainMenuItem_EditTimeStopPassClearPassageTime});
            this.MainMenuItem_EditTimeStopPass.Name = "MainMenuItem_EditTimeStopPass";
            this.MainMenuItem_EditTimeStopPass.Size = new System.Drawing.Size(258, 34);
            this.MainMenuItem_EditTimeStopPass.Text = "停車/通過(&S)";
            // 
            // MainMenuItem_EditTimeStopPassNormalStop
            // 
            this.MainMenuItem_EditTimeStopPassNormalStop.Name = "MainMenuItem_EditTimeStopPassNormalStop";
            this.MainMenuItem_EditTimeStopPassNormalStop.Size = new System.Drawing.Size(261, 34);
            this.MainMenuItem_EditTimeStopPassNormalStop.Text = "通常停車(&N)";
            this.MainMenuItem_EditTimeStopPassNormalStop.Click += new System.EventHandler(this.MainMenuItem_EditTimeStopPassNormalStop_Click);
            // 
            // MainMenuItem_EditTimeStopPassOperationalStop
            // 
            this.MainMenuItem_EditTimeStopPassOperationalStop.Name = "MainMenuItem_EditTimeStopPassOperationalStop";
            this.MainMenuItem_EditTimeStopPassOperationalStop.Size = new System.Drawing.Size(261, 34);
            this.MainMenuItem_EditTimeStopPassOperationalStop.Text = "運転停車(&O)";
            this.MainMenuItem_EditTimeStopPassOperationalStop.Click += new System.EventHandler(this.MainMenuItem_EditTimeStopPassOperationalStop_Click);
            // 
            // MainMenuItem_EditTimeStopPassPassage
            // 
            this.MainMenuItem_EditTimeStopPassPassage.Name = "MainMenuItem_EditTimeStopPassPassage";
            this.MainMenuItem_EditTimeStopPassPassage.Size = new System.Drawing.Size(261, 34);
            this.MainMenuItem_EditTimeStopPassPassage.Text = "通過(&P)";
            this.MainMenuItem_EditTimeStopPassPassage.Click += new System.EventHandler(this.MainMenuItem_EditTimeStopPassPassage_Click);
            // 
            // MainMenuItem_EditTimeStopPassClearPassageTime
            // 
            this.MainMenuItem_EditTimeStopPassClearPassageTime.Name = "MainMenuItem_EditTimeStopPassClearPassageTime";
            this.MainMenuItem_EditTimeStopPassClearPassageTime.Size = new System.Drawing.Size(261, 34);
            this.MainMenuItem_EditTimeStopPassClearPassageTime.Text = "通過時刻初期化(&C)";
            this.MainMenuItem_EditTimeStopPassClearPassageTime.Click += new System.EventHandler(this.MainMenuItem_EditTimeStopPassClearPassageTime_Click);
            // 
            // MainMenuItem_EditTimeCopy
            // 
            this.MainMenuItem_EditTimeCopy.Name = "MainMenuItem_EditTimeCopy";
            this.MainMenuItem_EditTimeCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.MainMenuItem_EditTimeCopy.Size = new System.Drawing.Size(258, 34);
            this.MainMenuItem_EditTimeCopy.Text = "コピー(&C)";
            this.MainMenuItem_EditTimeCopy.Click += new System.EventHandler(this.MainMenuItem_EditTimeCopy_Click);
            // 
            // MainMenuItem_EditTimePaste
            // 
            this.MainMenuItem_EditTimePaste.Name = "MainMenuItem_EditTimePaste";
            this.MainMenuItem_EditTimePaste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.MainMenuItem_EditTimePaste.Size = new System.Drawing.Size(258, 34);
            this.MainMenuItem_EditTimePaste.Text = "貼り付け(&P)";
            this.MainMenuItem_EditTimePaste.Click += new System.EventHandler(this.MainMenuItem_EditTimePaste_Click);
            // 
            // MainMenuItem_EditTimeDelete
            // 
            this.MainMenuItem_EditTimeDelete.Name = "MainMenuItem_EditTimeDelete";
            this.MainMenuItem_EditTimeDelete.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.MainMenuItem_EditTimeDelete.Size = new System.Drawing.Size(258, 34);
            this.MainMenuItem_EditTimeDelete.Text = "削除(&D)";
            this.MainMenuItem_EditTimeDelete.Click += new System.EventHandler(this.MainMenuItem_EditTimeDelete_Click);
            // 
            // MainMenuItem_EditTimeModifyAll
            // 
            this.MainMenuItem_EditTimeModifyAll.Name = "MainMenuItem_EditTimeModifyAll";
            this.MainMenuItem_EditTimeModifyAll.Size = new System.Drawing.Size(258, 34);
            this.MainMenuItem_EditTimeModifyAll.Text = "一括編集(&M)...";
            this.MainMenuItem_EditTimeModifyAll.Click += new System.EventHandler(this.MainMenuItem_EditTimeModifyAll_Click);
            // 
            // MainMenuItem_EditTimeAutomaticComplement
            // 
            this.MainMenuItem_EditTimeAutomaticComplement.CheckOnClick = true;
            this.MainMenuItem_EditTimeAutomaticComplement.Name = "MainMenuItem_EditTimeAutomaticComplement";
            this.MainMenuItem_EditTimeAutomaticComplement.Size = new System.Drawing.Size(258, 34);
            this.MainMenuItem_EditTimeAutomaticComplement.Text = "自動補完(&A)";
            this.MainMenuItem_EditTimeAutomaticComplement.Click += new System.EventHandler(this.MainMenuItem_EditTimeAutomaticComplement_Click);
            // 
            // MainMenuItem_EditDiagram
            // 
            this.MainMenuItem_EditDiagram.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MainMenuItem_EditDiagramTimeView,
            this.MainMenuItem_EditDiagramAutomaticTrainAddition});
            this.MainMenuItem_EditDiagram.Name = "MainMenuItem_EditDiagram";
            this.MainMenuItem_EditDiagram.Size = new System.Drawing.Size(270, 34);
            this.MainMenuItem_EditDiagram.Text = "ダイヤグラム(&D)";
            // 
            // MainMenuItem_EditDiagramTimeView
            // 
            this.MainMenuItem_EditDiagramTimeView.CheckOnClick = true;
            this.MainMenuItem_EditDiagramTimeView.Name = "MainMenuItem_EditDiagramTimeView";
            this.MainMenuItem_EditDiagramTimeView.Size = new System.Drawing.Size(256, 34);
            this.MainMenuItem_EditDiagramTimeView.Text = "時刻表示(&T)...";
            this.MainMenuItem_EditDiagramTimeView.Click += new System.EventHandler(this.MainMenuItem_EditDiagramTimeView_Click);
            // 
            // MainMenuItem_EditDiagramAutomaticTrainAddition
            // 
            this.MainMenuItem_EditDiagramAutomaticTrainAddition.CheckOnClick = true;
            this.MainMenuItem_EditDiagramAutomaticTrainAddition.Name = "MainMenuItem_EditDiagramAutomaticTrainAddition";
            this.MainMenuItem_EditDiagramAutomaticTrainAddition.Size = new System.Drawing.Size(256, 34);
            this.MainMenuItem_EditDiagramAutomaticTrainAddition.Text = "自動列車追加(&A)...";
            this.MainMenuItem_EditDiagramAutomaticTrainAddition.Click += new System.EventHandler(this.MainMenuItem_EditDiagramAutomaticTrainAddition_Click);
            // 
            // MainMenuItem_EditCarManagement
            // 
            this.MainMenuItem_EditCarManagement.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MainMenuItem_EditCarManagementTrainsConnections,
            this.MainMenuItem_EditCarManagementAllItems});
            this.MainMenuItem_EditCarManagement.Name = "MainMenuItem_EditCarManagement";
            this.MainMenuItem_EditCarManagement.Size = new System.Drawing.Size(270, 34);
            this.MainMenuItem_EditCarManagement.Text = "車両運用(&C)";
            // 
            // MainMenuItem_EditCarManagementTrainsConnections
            // 
            this.MainMenuItem_EditCarManagementTrainsConnections.Name = "MainMenuItem_EditCarManagementTrainsConnections";
            this.MainMenuItem_EditCarManagementTrainsConnections.Size = new System.Drawing.Size(237, 34);
            this.MainMenuItem_EditCarManagementTrainsConnections.Text = "列車間接続(&C)...";
            this.MainMenuItem_EditCarManagementTrainsConnections.Click += new System.EventHandler(this.MainMenuItem_EditCarManagementTrainsConnections_Click);
            // 
            // MainMenuItem_EditCarManagementAllItems
            // 
            this.MainMenuItem_EditCarManagementAllItems.Name = "MainMenuItem_EditCarManagementAllItems";
            this.MainMenuItem_EditCarManagementAllItems.Size = new System.Drawing.Size(237, 34);
            this.MainMenuItem_EditCarManagementAllItems.Text = "一覧(&A)...";
            this.MainMenuItem_EditCarManagementAllItems.Click += new System.EventHandler(this.MainMenuItem_EditCarManagementAllItems_Click);
            // 
            // MainMenuItem_EditSplitMerge
            // 
            this.MainMenuItem_EditSplitMerge.Name = "MainMenuItem_EditSplitMerge";
            this.MainMenuItem_EditSplitMerge.Size = new System.Drawing.Size(270, 34);
            this.MainMenuItem_EditSplitMerge.Text = "分割/併合(&M)...";
            this.MainMenuItem_EditSplitMerge.Click += new System.EventHandler(this.MainMenuItem_EditSplitMerge_Click);
            // 
            // MainMenuItem_View
            // 
            this.MainMenuItem_View.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MainMenuItem_ViewTrainSplitMerge,
            this.MainMenuItem_ViewTrainOperation});
            this.MainMenuItem_View.Name = "MainMenuItem_View";
            this.MainMenuItem_View.Size = new System.Drawing.Size(85, 30);
            this.MainMenuItem_View.Text = "表示(&V)";
            // 
            // MainMenuItem_ViewTrainSplitMerge
            // 
            this.MainMenuItem_ViewTrainSplitMerge.Name = "MainMenuItem_ViewTrainSplitMerge";
            this.MainMenuItem_ViewTrainSplitMerge.Size = new System.Drawing.Size(231, 34);
            this.MainMenuItem_ViewTrainSplitMerge.Text = "分割/併合(&M)...";
            this.MainMenuItem_ViewTrainSplitMerge.Click += new System.EventHandler(this.MainMenuItem_ViewTrainSplitMerge_Click);
            // 
            // MainMenuItem_ViewTrainOperation
            // 
            this.MainMenuItem_ViewTrainOperation.Name = "MainMenuItem_ViewTrainOperation";
            this.MainMenuItem_ViewTrainOperation.Size = new System.Drawing.Size(231, 34);
            this.MainMenuItem_ViewTrainOperation.Text = "運行状況(&O)...";
            this.MainMenuItem_ViewTrainOperation.Click += new System.EventHandler(this.MainMenuItem_ViewTrainOperation_Click);
            // 
            // MainMenuItem_Analyze
            // 
            this.MainMenuItem_Analyze.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MainMenuItem_AnalyzeIndivisually,
            this.MainMenuItem_AnalyzeTotally});
            this.MainMenuItem_Analyze.Name = "MainMenuItem_Analyze";
            this.MainMenuItem_Analyze.Size = new System.Drawing.Size(86, 30);
            this.MainMenuItem_Analyze.Text = "分析(&A)";
            // 
            // MainMenuItem_AnalyzeIndivisually
            // 
            this.MainMenuItem_AnalyzeIndivisually.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MainMenuItem_AnalyzeIndivisuallyTrainCrossing,
            this.MainMenuItem_AnalyzeIndivisuallyCrowdedTime,
            this.MainMenuItem_AnalyzeIndivisuallySpecialTrain,
            this.MainMenuItem_AnalyzeIndivisuallyTrip,
            this.MainMenuItem_AnalyzeIndivisuallyTripChanceSpeed,
            this.MainMenuItem_AnalyzeIndivisuallyStopTime});
            this.MainMenuItem_AnalyzeIndivisually.Name = "MainMenuItem_AnalyzeIndivisually";
            this.MainMenuItem_AnalyzeIndivisually.Size = new System.Drawing.Size(169, 34);
            this.MainMenuItem_AnalyzeIndivisually.Text = "個別(&I)";
            // 
            // MainMenuItem_AnalyzeIndivisuallyTrainCrossing
            // 
            this.MainMenuItem_AnalyzeIndivisuallyTrainCrossing.Name = "MainMenuItem_AnalyzeIndivisuallyTrainCrossing";
            this.MainMenuItem_AnalyzeIndivisuallyTrainCrossing.Size = new System.Drawing.Size(254, 34);
            this.MainMenuItem_AnalyzeIndivisuallyTrainCrossing.Text = "列車交差(&C)...";
            this.MainMenuItem_AnalyzeIndivisuallyTrainCrossing.Click += new System.EventHandler(this.MainMenuItem_AnalyzeIndivisuallyTrainCrossing_Click);
            // 
            // MainMenuItem_AnalyzeIndivisuallyCrowdedTime
            // 
            this.MainMenuItem_AnalyzeIndivisuallyCrowdedTime.Name = "MainMenuItem_AnalyzeIndivisuallyCrowdedTime";
            this.MainMenuItem_AnalyzeIndivisuallyCrowdedTime.Size = new System.Drawing.Size(254, 34);
            this.MainMenuItem_AnalyzeIndivisuallyCrowdedTime.Text = "混雑時間(&R)...";
            this.MainMenuItem_AnalyzeIndivisuallyCrowdedTime.Click += new System.EventHandler(this.MainMenuItem_AnalyzeIndivisuallyCrowdedTime_Click);
            // 
            // MainMenuItem_AnalyzeIndivisuallySpecialTrain
            // 
            this.MainMenuItem_AnalyzeIndivisuallySpecialTrain.Name = "MainMenuItem_AnalyzeIndivisuallySpecialTrain";
            this.MainMenuItem_AnalyzeIndivisuallySpecialTrain.Size = new System.Drawing.Size(254, 34);
            this.MainMenuItem_AnalyzeIndivisuallySpecialTrain.Text = "優等列車(&P)...";
            this.MainMenuItem_AnalyzeIndivisuallySpecialTrain.Click += new System.EventHandler(this.MainMenuItem_AnalyzeIndivisuallySpecialTrain_Click);
            // 
            // MainMenuItem_AnalyzeIndivisuallyTrip
            // 
            this.MainMenuItem_AnalyzeIndivisuallyTrip.Name = "MainMenuItem_AnalyzeIndivisuallyTrip";
            this.MainMenuItem_AnalyzeIndivisuallyTrip.Size = new System.Drawing.Size(254, 34);
            this.MainMenuItem_AnalyzeIndivisuallyTrip.Text = "乗車区間(&T)...";
            this.MainMenuItem_AnalyzeIndivisuallyTrip.Click += new System.EventHandler(this.MainMenuItem_AnalyzeIndivisuallyTrip_Click);
            // 
            // MainMenuItem_AnalyzeIndivisuallyTripChanceSpeed
            // 
            this.MainMenuItem_AnalyzeIndivisuallyTripChanceSpeed.Name = "MainMenuItem_AnalyzeIndivisuallyTripChanceSpeed";
            this.MainMenuItem_AnalyzeIndivisuallyTripChanceSpeed.Size = new System.Drawing.Size(254, 34);
            this.MainMenuItem_AnalyzeIndivisuallyTripChanceSpeed.Text = "乗車機会速度(&S)...";
            this.MainMenuItem_AnalyzeIndivisuallyTripChanceSpeed.Click += new System.EventHandler(this.MainMenuItem_AnalyzeIndivisuallyTripChanceSpeed_Click);
            // 
            // MainMenuItem_AnalyzeIndivisuallyStopTime
            // 
            this.MainMenuItem_AnalyzeIndivisuallyStopTime.Name = "MainMenuItem_AnalyzeIndivisuallyStopTime";
            this.MainMenuItem_AnalyzeIndivisuallyStopTime.Size = new System.Drawing.Size(254, 34);
            this.MainMenuItem_AnalyzeIndivisuallyStopTime.Text = "停車時間(&I)...";
            this.MainMenuItem_AnalyzeIndivisuallyStopTime.Click += new System.EventHandler(this.MainMenuItem_AnalyzeIndivisuallyStopTime_Click);
            // 
            // MainMenuItem_AnalyzeTotally
            // 
            this.MainMenuItem_AnalyzeTotally.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MainMenuItem_AnalyzeTotalTotal});
            this.MainMenuItem_AnalyzeTotally.Name = "MainMenuItem_AnalyzeTotally";
            this.MainMenuItem_AnalyzeTotally.Size = new System.Drawing.Size(169, 34);
            this.MainMenuItem_AnalyzeTotally.Text = "総合(&T)";
            // 
            // MainMenuItem_AnalyzeTotalTotal
            // 
            this.MainMenuItem_AnalyzeTotalTotal.Name = "MainMenuItem_AnalyzeTotalTotal";
            this.MainMenuItem_AnalyzeTotalTotal.Size = new System.Drawing.Size(222, 34);
            this.MainMenuItem_AnalyzeTotalTotal.Text = "総合評価(&O)...";
            this.MainMenuItem_AnalyzeTotalTotal.Click += new System.EventHandler(this.MainMenuItem_AnalyzeTotalTotal_Click);
            // 
            // MainMenuItem_Setting
            // 
            this.MainMenuItem_Setting.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MainMenuItem_SettingTimeTable,
            this.MainMenuItem_SettingTrainType,
            this.MainMenuItem_SettingDiagram,
            this.MainMenuItem_AutoTrain});
            this.MainMenuItem_Setting.Name = "MainMenuItem_Setting";
            this.MainMenuItem_Setting.Size = new System.Drawing.Size(84, 30);
            this.MainMenuItem_Setting.Text = "設定(&S)";
            // 
            // MainMenuItem_SettingTimeTable
            // 
            this.MainMenuItem_SettingTimeTable.Name = "MainMenuItem_SettingTimeTable";
            this.MainMenuItem_SettingTimeTable.Size = new System.Drawing.Size(244, 34);
            this.MainMenuItem_SettingTimeTable.Text = "時刻表(&T)...";
            this.MainMenuItem_SettingTimeTable.Click += new System.EventHandler(this.MainMenuItem_SettingTimeTable_Click);
            // 
            // MainMenuItem_SettingTrainType
            // 
            this.MainMenuItem_SettingTrainType.Name = "MainMenuItem_SettingTrainType";
            this.MainMenuItem_SettingTrainType.Size = new System.Drawing.Size(244, 34);
            this.MainMenuItem_SettingTrainType.Text = "列車種別(&Y)...";
            this.MainMenuItem_SettingTrainType.Click += new System.EventHandler(this.MainMenuItem_SettingTrainType_Click);
            // 
            // MainMenuItem_SettingDiagram
            // 
            this.MainMenuItem_SettingDiagram.Name = "MainMenuItem_SettingDiagram";
            this.MainMenuItem_SettingDiagram.Size = new System.Drawing.Size(244, 34);
            this.MainMenuItem_SettingDiagram.Text = "ダイヤグラム(&D)...";
            this.MainMenuItem_SettingDiagram.Click += new System.EventHandler(this.MainMenuItem_SettingDiagram_Click);
            // 
            // MainMenuItem_AutoTrain
            // 
            this.MainMenuItem_AutoTrain.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MainMenuItem_AutoTrainLine,
            this.MainMenuItem_AutoTrainTrain});
            this.MainMenuItem_AutoTrain.Name = "MainMenuItem_AutoTrain";
            this.MainMenuItem_AutoTrain.Size = new System.Drawing.Size(244, 34);
            this.MainMenuItem_AutoTrain.Text = "自動列車追加(&A)";
            // 
            // MainMenuItem_AutoTrainLine
            // 
            this.MainMenuItem_AutoTrainLine.Name = "MainMenuItem_AutoTrainLine";
            this.MainMenuItem_AutoTrainLine.Size = new System.Drawing.Size(181, 34);
            this.MainMenuItem_AutoTrainLine.Text = "路線(&L)...";
            this.MainMenuItem_AutoTrainLine.Click += new System.EventHandler(this.MainMenuItem_AutoTrainLine_Click);
            // 
            // MainMenuItem_AutoTrainTrain
            // 
            this.MainMenuItem_AutoTrainTrain.Name = "MainMenuItem_AutoTrainTrain";
            this.MainMenuItem_AutoTrainTrain.Size = new System.Drawing.Size(181, 34);
            this.MainMenuItem_AutoTrainTrain.Text = "列車(&T)...";
            this.MainMenuItem_AutoTrainTrain.Click += new System.EventHandler(this.MainMenuItem_AutoTrainTrain_Click);
            // 
            // MainMenuItem_Help
            // 
            this.MainMenuItem_Help.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MainMenuItem_HelpAbout});
            this.MainMenuItem_Help.Name = "MainMenuItem_Help";
            this.MainMenuItem_Help.Size = new System.Drawing.Size(95, 30);
            this.MainMenuItem_Help.Text = "ヘルプ(&H)";
            // 
            // MainMenuItem_HelpAbout
            // 
            this.MainMenuItem_HelpAbout.Name = "MainMenuItem_HelpAbout";
            this.MainMenuItem_HelpAbout.Size = new System.Drawing.Size(250, 34);
            this.MainMenuItem_HelpAbout.Text = "バージョン情報(&A)...";
            this.MainMenuItem_HelpAbout.Click += new System.EventHandler(this.MainMenuItem_HelpAbout_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextMenuItem_Station,
            this.contextMenuItem_Train,
            this.contextMenuItem_CarMngmt,
            this.contextMenuItem_SplitMerge});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(202, 132);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // contextMenuItem_Station
            // 
            this.contextMenuItem_Station.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextMenuItem_StationTimeSetting,
            this.contextMenuItem_StationStationDrawing,
            this.contextMenuItem_StationDelete});
            this.contextMenuItem_Station.Name = "contextMenuItem_Station";
            this.contextMenuItem_Station.Size = new System.Drawing.Size(201, 32);
            this.contextMenuItem_Station.Text = "駅(&S)";
            // 
            // contextMenuItem_StationTimeSetting
            // 
            this.contextMenuItem_StationTimeSetting.Name = "contextMenuItem_StationTimeSetting";
            this.contextMenuItem_StationTimeSetting.Size = new System.Drawing.Size(217, 34);
            this.contextMenuItem_StationTimeSetting.Text = "時刻設定(&T)...";
            this.contextMenuItem_StationTimeSetting.Click += new System.EventHandler(this.contextMenuItem_StationTimeSetting_Click);
            // 
            // contextMenuItem_StationStationDrawing
            // 
            this.contextMenuItem_StationStationDrawing.Name = "contextMenuItem_StationStationDrawing";
            this.contextMenuItem_StationStationDrawing.Size = new System.Drawing.Size(217, 34);
            this.contextMenuItem_StationStationDrawing.Text = "配線図(&S)...";
            this.contextMenuItem_StationStationDrawing.Click += new System.EventHandler(this.contextMenuItem_StationStationDrawing_Click);
            // 
            // contextMenuItem_StationDelete
            // 
            this.contextMenuItem_StationDelete.Name = "contextMenuItem_StationDelete";
            this.contextMenuItem_StationDelete.Size = new System.Drawing.Size(217, 34);
            this.contextMenuItem_StationDelete.Text = "削除(&D)";
            this.contextMenuItem_StationDelete.Click += new System.EventHandler(this.contextMenuItem_StationDelete_Click);
            // 
            // contextMenuItem_Train
            // 
            this.contextMenuItem_Train.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextMenuItem_TrainView,
            this.contextMenuItem_TrainSelectAllStations,
            this.contextMenuItem_TrainConfirmTime,
            this.contextMenuItem_TrainToOthers,
            this.contextMenuItem_TrainDelete,
            this.contextMenuItem_TrainMerge,
            this.contextMenuItem_TrainCrossingAnalysis});
            this.contextMenuItem_Train.Name = "contextMenuItem_Train";
            this.contextMenuItem_Train.Size = new System.Drawing.Size(201, 32);
            this.contextMenuItem_Train.Text = "列車(&T)";
            // 
            // contextMenuItem_TrainView
            // 
            this.contextMenuItem_TrainView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextMenuItem_TrainViewBoth,
            this.contextMenuItem_TrainViewDown,
            this.contextMenuItem_TrainViewUp,
            this.contextMenuItem_TrainViewSelected});
            this.contextMenuItem_TrainView.Name = "contextMenuItem_TrainView";
            this.contextMenuItem_TrainView.Size = new System.Drawing.Size(232, 34);
            this.contextMenuItem_TrainView.Text = "表示(&V)";
            // 
            // contextMenuItem_TrainViewBoth
            // 
            this.contextMenuItem_TrainViewBoth.Name = "contextMenuItem_TrainViewBoth";
            this.contextMenuItem_TrainViewBoth.Size = new System.Drawing.Size(270, 34);
            this.contextMenuItem_TrainViewBoth.Text = "上下(&B)";
            this.contextMenuItem_TrainViewBoth.Click += new System.EventHandler(this.contextMenuItem_TrainViewBoth_Click);
            // 
            // contextMenuItem_TrainViewDown
            // 
            this.contextMenuItem_TrainViewDown.Name = "contextMenuItem_TrainViewDown";
            this.contextMenuItem_TrainViewDown.Size = new System.Drawing.Size(270, 34);
            this.contextMenuItem_TrainViewDown.Text = "下りのみ(&D)";
            this.contextMenuItem_TrainViewDown.Click += new System.EventHandler(this.contextMenuItem_TrainViewDown_Click);
            // 
            // contextMenuItem_TrainViewUp
            // 
            this.contextMenuItem_TrainViewUp.Name = "contextMenuItem_TrainViewUp";
            this.contextMenuItem_TrainViewUp.Size = new System.Drawing.Size(270, 34);
            this.contextMenuItem_TrainViewUp.Text = "上りのみ(&U)";
            this.contextMenuItem_TrainViewUp.Click += new System.EventHandler(this.contextMenuItem_TrainViewUp_Click);
            // 
            // contextMenuItem_TrainViewSelected
            // 
            this.contextMenuItem_TrainViewSelected.Name = "contextMenuItem_TrainViewSelected";
            this.contextMenuItem_TrainViewSelected.Size = new System.Drawing.Size(270, 34);
            this.contextMenuItem_TrainViewSelected.Text = "選択中の列車のみ(&S)";
            this.contextMenuItem_TrainViewSelected.Click += new System.EventHandler(this.contextMenuItem_TrainViewSelected_Click);
            // 
            // contextMenuItem_TrainSelectAllStations
            // 
            this.contextMenuItem_TrainSelectAllStations.Name = "contextMenuItem_TrainSelectAllStations";
            this.contextMenuItem_TrainSelectAllStations.Size = new System.Drawing.Size(232, 34);
            this.contextMenuItem_TrainSelectAllStations.Text = "全駅選択(&A)";
            this.contextMenuItem_TrainSelectAllStations.Click += new System.EventHandler(this.contextMenuItem_TrainSelectAllStations_Click);
            // 
            // contextMenuItem_TrainConfirmTime
            // 
            this.contextMenuItem_TrainConfirmTime.Name = "contextMenuItem_TrainConfirmTime";
            this.contextMenuItem_TrainConfirmTime.Size = new System.Drawing.Size(232, 34);
            this.contextMenuItem_TrainConfirmTime.Text = "時刻確認(&C)";
            this.contextMenuItem_TrainConfirmTime.Click += new System.EventHandler(this.contextMenuItem_TrainConfirmTime_Click);
            // 
            // contextMenuItem_TrainToOthers
            // 
            this.contextMenuItem_TrainToOthers.Name = "contextMenuItem_TrainToOthers";
            this.contextMenuItem_TrainToOthers.Size = new System.Drawing.Size(232, 34);
            this.contextMenuItem_TrainToOthers.Text = "他線へ直通(&T)...";
            this.contextMenuItem_TrainToOthers.Click += new System.EventHandler(this.contextMenuItem_TrainToOthers_Click);
            // 
            // contextMenuItem_TrainDelete
            // 
            this.contextMenuItem_TrainDelete.Name = "contextMenuItem_TrainDelete";
            this.contextMenuItem_TrainDelete.Size = new System.Drawing.Size(232, 34);
            this.contextMenuItem_TrainDelete.Text = "削除(&D)";
            this.contextMenuItem_TrainDelete.Click += new System.EventHandler(this.contextMenuItem_TrainDelete_Click);
            // 
            // contextMenuItem_TrainMerge
            // 
            this.contextMenuItem_TrainMerge.Name = "contextMenuItem_TrainMerge";
            this.contextMenuItem_TrainMerge.Size = new System.Drawing.Size(232, 34);
            this.contextMenuItem_TrainMerge.Text = "合成(&M)";
            this.contextMenuItem_TrainMerge.Click += new System.EventHandler(this.contextMenuItem_TrainMerge_Click);
            // 
            // contextMenuItem_TrainCrossingAnalysis
            // 
            this.contextMenuItem_TrainCrossingAnalysis.Name = "contextMenuItem_TrainCrossingAnalysis";
            this.contextMenuItem_TrainCrossingAnalysis.Size = new System.Drawing.Size(232, 34);
            this.contextMenuItem_TrainCrossingAnalysis.Text = "交差分析(&R)";
            this.contextMenuItem_TrainCrossingAnalysis.Click += new System.EventHandler(this.contextMenuItem_TrainCrossingAnalysis_Click);
            // 
            // contextMenuItem_CarMngmt
            // 
            this.contextMenuItem_CarMngmt.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextMenuItem_CarMngmtAdd});
            this.contextMenuItem_CarMngmt.Name = "contextMenuItem_CarMngmt";
            this.contextMenuItem_CarMngmt.Size = new System.Drawing.Size(201, 32);
            this.contextMenuItem_CarMngmt.Text = "車両運用(&C)";
            // 
            // contextMenuItem_CarMngmtAdd
            // 
            this.contextMenuItem_CarMngmtAdd.Name = "contextMenuItem_CarMngmtAdd";
            this.contextMenuItem_CarMngmtAdd.Size = new System.Drawing.Size(172, 34);
            this.contextMenuItem_CarMngmtAdd.Text = "追加(&A)";
            this.contextMenuItem_CarMngmtAdd.Click += new System.EventHandler(this.contextMenuItem_CarMngmtAdd_Click);
            // 
            // contextMenuItem_SplitMerge
            // 
            this.contextMenuItem_SplitMerge.Name = "contextMenuItem_SplitMerge";
            this.contextMenuItem_SplitMerge.Size = new System.Drawing.Size(201, 32);
            this.contextMenuItem_SplitMerge.Text = "分割/併合(&M)...";
            this.contextMenuItem_SplitMerge.Click += new System.EventHandler(this.contextMenuItem_SplitMerge_Click);
            // 
            // printDocument1
            // 
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
            // 
            // tabControl1
            // 
            this.tabControl1.ActiveTabBackColor = System.Drawing.SystemColors.Control;
            this.tabControl1.ActiveTabTextColor = System.Drawing.SystemColors.ControlText;
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.tabControl1.HotTrackColor = System.Drawing.Color.Azure;
            this.tabControl1.InactiveTabBackColor = System.Drawing.SystemColors.Control;
            this.tabControl1.InactiveTabTextColor = System.Drawing.Color.DarkGray;
            this.tabControl1.Location = new System.Drawing.Point(0, 36);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.SelectedTabBackColor = System.Drawing.SystemColors.Window;
            this.tabControl1.SelectedTabTextColor = System.Drawing.SystemColors.ControlText;
            this.tabControl1.Size = new System.Drawing.Size(1028, 639);
            this.tabControl1.TabIndex = 1;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            this.tabControl1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tabControl1_KeyDown);
            this.tabControl1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tabControl1_KeyUp);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.MyDiagramGridViewDown);
            this.tabPage1.Location = new System.Drawing.Point(4, 28);
            this.tabPage1.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.tabPage1.Size = new System.Drawing.Size(1020, 607);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "時刻表(下り)";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // MyDiagramGridViewDown
            // 
            this.MyDiagramGridViewDown.BackgroundColor = System.Drawing.Color.LightGray;
            this.MyDiagramGridViewDown.CellBorderColor = System.Drawing.Color.Gray;
            this.MyDiagramGridViewDown.ColCount = 3;
            this.MyDiagramGridViewDown.DefaultCellHeight = 20;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.Padding = new System.Windows.Forms.Padding(3);
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.MyDiagramGridViewDown.DefaultCellStyle = dataGridViewCellStyle1;
            this.MyDiagramGridViewDown.DefaultCellWidth = 100;
            this.MyDiagramGridViewDown.DoAllowColmnResize = true;
            this.MyDiagramGridViewDown.DoAllowRowResize = false;
            this.MyDiagramGridViewDown.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MyDiagramGridViewDown.DoUsePreviewKeyDown = false;
            this.MyDiagramGridViewDown.DraggingEdgeMarkerBackColor = System.Drawing.Color.Ivory;
            this.MyDiagramGridViewDown.DraggingEdgeMarkerEdgeColor = System.Drawing.Color.Black;
            this.MyDiagramGridViewDown.FixedColCount = 3;
            this.MyDiagramGridViewDown.FixedRowCount = 1;
            this.MyDiagramGridViewDown.Location = new System.Drawing.Point(5, 4);
            this.MyDiagramGridViewDown.MultiSelect = true;
            this.MyDiagramGridViewDown.Name = "MyDiagramGridViewDown";
            this.MyDiagramGridViewDown.RowCount = 1;
            this.MyDiagramGridViewDown.Size = new System.Drawing.Size(1010, 599);
            this.MyDiagramGridViewDown.TabIndex = 0;
            this.MyDiagramGridViewDown.Text = "myDataGridView1";
            this.MyDiagramGridViewDown.CellEndEdit += new MyDataGridView.MyDataGridView.CellEndEditEventHandler(this.MyDiagramGridViewDown_CellEndEdit);
            this.MyDiagramGridViewDown.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.MyDiagramGridViewDown_PreviewKeyDown);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.MyDiagramGridViewUp);
            this.tabPage2.Location = new System.Drawing.Point(4, 28);
            this.tabPage2.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.tabPage2.Size = new System.Drawing.Size(1020, 607);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "時刻表(上り)";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // MyDiagramGridViewUp
            // 
            this.MyDiagramGridViewUp.BackgroundColor = System.Drawing.Color.LightGray;
            this.MyDiagramGridViewUp.CellBorderColor = System.Drawing.Color.Gray;
            this.MyDiagramGridViewUp.ColCount = 3;
            this.MyDiagramGridViewUp.DefaultCellHeight = 20;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.Padding = new System.Windows.Forms.Padding(3);
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.MyDiagramGridViewUp.DefaultCellStyle = dataGridViewCellStyle2;
            this.MyDiagramGridViewUp.DefaultCellWidth = 100;
            this.MyDiagramGridViewUp.DoAllowColmnResize = true;
            this.MyDiagramGridViewUp.DoAllowRowResize = false;
            this.MyDiagramGridViewUp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MyDiagramGridViewUp.DoUsePreviewKeyDown = false;
            this.MyDiagramGridViewUp.DraggingEdgeMarkerBackColor = System.Drawing.Color.Ivory;
            this.MyDiagramGridViewUp.DraggingEdgeMarkerEdgeColor = System.Drawing.Color.Black;
            this.MyDiagramGridViewUp.FixedColCount = 3;
            this.MyDiagramGridViewUp.FixedRowCount = 1;
            this.MyDiagramGridViewUp.Location = new System.Drawing.Point(5, 4);
            this.MyDiagramGridViewUp.MultiSelect = true;
            this.MyDiagramGridViewUp.Name = "MyDiagramGridViewUp";
            this.MyDiagramGridViewUp.RowCount = 1;
            this.MyDiagramGridViewUp.Size = new System.Drawing.Size(1010, 599);
            this.MyDiagramGridViewUp.TabIndex = 0;
            this.MyDiagramGridViewUp.Text = "myDataGridView1";
            this.MyDiagramGridViewUp.CellEndEdit += new MyDataGridView.MyDataGridView.CellEndEditEventHandler(this.MyDiagramGridViewUp_CellEndEdit);
            this.MyDiagramGridViewUp.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.MyDiagramGridViewUp_PreviewKeyDown);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.panel1);
            this.tabPage3.Location = new System.Drawing.Point(4, 28);
            this.tabPage3.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(1020, 607);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "ダイヤグラム";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.Controls.Add(this.DiagramPictureBox);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1020, 607);
            this.panel1.TabIndex = 0;
            // 
            // DiagramPictureBox
            // 
            this.DiagramPictureBox.Location = new System.Drawing.Point(47, 36);
            this.DiagramPictureBox.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.DiagramPictureBox.Name = "DiagramPictureBox";
            this.DiagramPictureBox.Size = new System.Drawing.Size(167, 75);
            this.DiagramPictureBox.TabIndex = 0;
            this.DiagramPictureBox.TabStop = false;
            this.DiagramPictureBox.Paint += new System.Windows.Forms.PaintEventHandler(this.DiagramPictureBox_Paint);
            this.DiagramPictureBox.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.DiagramPictureBox_MouseDoubleClick);
            this.DiagramPictureBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DiagramPictureBox_MouseDown);
            this.DiagramPictureBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.DiagramPictureBox_MouseMove);
            this.DiagramPictureBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DiagramPictureBox_MouseUp);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1028, 675);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "スジ太郎 - ";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DiagramPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem MainMenuItem_File;
        private System.Windows.Forms.ToolStripMenuItem MainMenuItem_FileNew;
        private System.Windows.Forms.ToolStripMenuItem MainMenuItem_FileOpen;
        private System.Windows.Forms.ToolStripMenuItem MainMenuItem_FileSave;
        private System.Windows.Forms.ToolStripMenuItem MainMenuItem_FileSaveAs;
        private System.Windows.Forms.ToolStripMenuItem MainMenuItem_PrintPreview;
        private System.Windows.Forms.ToolStripMenuItem MainMenuItem_Print;
        private System.Windows.Forms.ToolStripMenuItem MainMenuItem_FileClose;
        private System.Windows.Forms.ToolStripMenuItem MainMenuItem_Edit;
        private System.Windows.Forms.ToolStripMenuItem MainMenuItem_EditLine;
        private System.Windows.Forms.ToolStripMenuItem MainMenuItem_EditStation;
        private System.Windows.Forms.ToolStripMenuItem MainMenuItem_EditTrain;
        private System.Windows.Forms.ToolStripMenuItem MainMenuItem_EditTime;
        private System.Windows.Forms.ToolStripMenuItem MainMenuItem_EditDiagram;
        private System.Windows.Forms.ToolStripMenuItem MainMenuItem_EditCarManagement;
        private System.Windows.Forms.ToolStripMenuItem MainMenuItem_EditSplitMerge;
        private System.Windows.Forms.ToolStripMenuItem MainMenuItem_View;
        private System.Windows.Forms.ToolStripMenuItem MainMenuItem_ViewTrainSplitMerge;
        private System.Windows.Forms.ToolStripMenuItem MainMenuItem_ViewTrainOperation;
        private System.Windows.Forms.ToolStripMenuItem MainMenuItem_Analyze;
        private System.Windows.Forms.ToolStripMenuItem MainMenuItem_AnalyzeIndivisually;
        private System.Windows.Forms.ToolStripMenuItem MainMenuItem_AnalyzeTotally;
        private System.Windows.Forms.ToolStripMenuItem MainMenuItem_AnalyzeIndivisuallyTrainCrossing;
        private System.Windows.Forms.ToolStripMenuItem MainMenuItem_AnalyzeIndivisuallyCrowdedTime;
        private System.Windows.Forms.ToolStripMenuItem MainMenuItem_AnalyzeIndivisuallySpecialTrain;
        private System.Windows.Forms.ToolStripMenuItem MainMenuItem_AnalyzeIndivisuallyTrip;
        private System.Windows.Forms.ToolStripMenuItem MainMenuItem_AnalyzeIndivisuallyTripChanceSpeed;
        private System.Windows.Forms.ToolStripMenuItem MainMenuItem_AnalyzeIndivisuallyStopTime;
        private System.Windows.Forms.ToolStripMenuItem MainMenuItem_AnalyzeTotalTotal;
        private System.Windows.Forms.ToolStripMenuItem MainMenuItem_Setting;
        private System.Windows.Forms.ToolStripMenuItem MainMenuItem_SettingTimeTable;
        private System.Windows.Forms.ToolStripMenuItem MainMenuItem_SettingTrainType;
        private System.Windows.Forms.ToolStripMenuItem MainMenuItem_SettingDiagram;
        private System.Windows.Forms.ToolStripMenuItem MainMenuItem_AutoTrain;
        private System.Windows.Forms.ToolStripMenuItem MainMenuItem_AutoTrainLine;
        private System.Windows.Forms.ToolStripMenuItem MainMenuItem_AutoTrainTrain;
        private System.Windows.Forms.ToolStripMenuItem MainMenuItem_Help;
        private System.Windows.Forms.ToolStripMenuItem MainMenuItem_HelpAbout;
        private System.Windows.Forms.ToolStripMenuItem MainMenuItem_EditTrainAdd;
        private System.Windows.Forms.ToolStripMenuItem MainMenuItem_EditTrainDelete;
        private System.Windows.Forms.ToolStripMenuItem MainMenuItem_EditTrainModify;
        private System.Windows.Forms.ToolStripMenuItem MainMenuItem_EditTrainMerge;
        private System.Windows.Forms.ToolStripMenuItem MainMenuItem_EditTrainToOther;
        private System.Windows.Forms.ToolStripMenuItem MainMenuItem_EditTrainSort;
        private System.Windows.Forms.ToolStripMenuItem MainMenuItem_EditTrainModifyAll;
        private System.Windows.Forms.ToolStripMenuItem MainMenuItem_EditTrainCount;
        private System.Windows.Forms.ToolStripMenuItem MainMenuItem_EditTrainSortForward;
        private System.Windows.Forms.ToolStripMenuItem MainMenuItem_EditTrainSortBackward;
        private System.Windows.Forms.ToolStripMenuItem MainMenuItem_EditTrainSortModifyAll;
        private System.Windows.Forms.ToolStripMenuItem MainMenuItem_EditTrainSortModifyAllOnEachTrain;
        private System.Windows.Forms.ToolStripMenuItem MainMenuItem_EditTrainSortModifyAllOnEachStation;
        private System.Windows.Forms.ToolStripMenuItem MainMenuItem_EditTrainModifyAllTrainNumber;
        private System.Windows.Forms.ToolStripMenuItem MainMenuItem_EditTrainModifyAllPatternDiagram;
        private System.Windows.Forms.ToolStripMenuItem MainMenuItem_EditTrainModifyAllCSVImport;
        private System.Windows.Forms.ToolStripMenuItem MainMenuItem_EditTimeStopPass;
        private System.Windows.Forms.ToolStripMenuItem MainMenuItem_EditTimeStopPassNormalStop;
        private System.Windows.Forms.ToolStripMenuItem MainMenuItem_EditTimeStopPassOperationalStop;
        private System.Windows.Forms.ToolStripMenuItem MainMenuItem_EditTimeStopPassPassage;
        private System.Windows.Forms.ToolStripMenuItem MainMenuItem_EditTimeStopPassClearPassageTime;
        private System.Windows.Forms.ToolStripMenuItem MainMenuItem_EditTimeCopy;
        private System.Windows.Forms.ToolStripMenuItem MainMenuItem_EditTimePaste;
        private System.Windows.Forms.ToolStripMenuItem MainMenuItem_EditTimeDelete;
        private System.Windows.Forms.ToolStripMenuItem MainMenuItem_EditTimeModifyAll;
        private System.Windows.Forms.ToolStripMenuItem MainMenuItem_EditTimeAutomaticComplement;
        private System.Windows.Forms.ToolStripMenuItem MainMenuItem_EditDiagramTimeView;
        private System.Windows.Forms.ToolStripMenuItem MainMenuItem_EditDiagramAutomaticTrainAddition;
        private MyControls.CustomizableTabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox DiagramPictureBox;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem contextMenuItem_Station;
        private System.Windows.Forms.ToolStripMenuItem contextMenuItem_StationTimeSetting;
        private System.Windows.Forms.ToolStripMenuItem contextMenuItem_StationStationDrawing;
        private System.Windows.Forms.ToolStripMenuItem contextMenuItem_StationDelete;
        private System.Windows.Forms.ToolStripMenuItem contextMenuItem_Train;
        private System.Windows.Forms.ToolStripMenuItem contextMenuItem_TrainView;
        private System.Windows.Forms.ToolStripMenuItem contextMenuItem_TrainViewBoth;
        private System.Windows.Forms.ToolStripMenuItem contextMenuItem_TrainViewDown;
        private System.Windows.Forms.ToolStripMenuItem contextMenuItem_TrainViewUp;
        private System.Windows.Forms.ToolStripMenuItem contextMenuItem_TrainViewSelected;
        private System.Windows.Forms.ToolStripMenuItem contextMenuItem_CarMngmt;
        private System.Windows.Forms.ToolStripMenuItem contextMenuItem_SplitMerge;
        private System.Windows.Forms.ToolStripMenuItem contextMenuItem_TrainSelectAllStations;
        private System.Windows.Forms.ToolStripMenuItem contextMenuItem_TrainConfirmTime;
        private System.Windows.Forms.ToolStripMenuItem contextMenuItem_TrainToOthers;
        private System.Windows.Forms.ToolStripMenuItem contextMenuItem_TrainDelete;
        private System.Windows.Forms.ToolStripMenuItem contextMenuItem_TrainMerge;
        private System.Windows.Forms.ToolStripMenuItem contextMenuItem_TrainCrossingAnalysis;
        private System.Windows.Forms.ToolStripMenuItem contextMenuItem_CarMngmtAdd;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private System.Windows.Forms.ToolStripMenuItem MainMenuItem_EditTrainDeleteSelectedItem;
        private System.Windows.Forms.ToolStripMenuItem MainMenuItem_EditTrainDeleteAllDownTrains;
        private System.Windows.Forms.ToolStripMenuItem MainMenuItem_EditTrainDeleteAllUpTrains;
        private System.Windows.Forms.ToolStripMenuItem MainMenuItem_EditCarManagementTrainsConnections;
        private System.Windows.Forms.ToolStripMenuItem MainMenuItem_EditCarManagementAllItems;
        private MyDataGridView.MyDataGridView MyDiagramGridViewDown;
        private MyDataGridView.MyDataGridView MyDiagramGridViewUp;
    }
}
